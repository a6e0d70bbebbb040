/*
 * Turns a finished gas-lift design result into valve records and into gas-lift injections on the
 * operation's well. Each entry point fetches the design Result for a task execution and reads the
 * "Results Vectors" table as parallel columns indexed by valve row. It then matches each row's id
 * against a catalog list chosen by the result's VPC flag. GetDesignValves only builds
 * ValveProperties in memory, while InstallValves replaces the well's injections with one per row
 * inside a transaction and treats id -1 as a placeholder valve. Injection names are kept unique
 * through a static list that is reset at each install.
 */
using Velroren.Production.Engineering.Catalogs;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Results.Gaslift;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Velroren.Production.Engineering.Simulation.Gaslift.Design.ValveDesign
{
    public class ValvePlacement
    {
        /// <summary>
        /// This is a catalog query only: it passes the operation's manufacturer, series, type, size
        /// and minimum port diameter to a new GasliftValveProvider, and no design result is
        /// involved.
        /// </summary>
        public static IEnumerable<IGasliftValve> GetFilteredValves(GLDesignOperation operation)
        {
            GasliftValveProvider provider = new GasliftValveProvider();
            IEnumerable<IGasliftValve> valves = provider.GetFilteredValves(operation.Manufacturer, operation.Series, 
                operation.ValveType, operation.ValveSize, operation.MinPortDiamaeter);

            return valves;
        }

        /// <summary>
        /// Returns an empty list when the result, the table or any of the MD, id, Ptro, depth or
        /// temperature columns is absent. Rows are read by a shared index i, so the columns must
        /// line up, and the loop length comes from the id column. Rows with a negative id, or with
        /// an id not found in the catalog, are left out, so the count can be smaller than the row
        /// count.
        /// </summary>
        public static IEnumerable<IGasliftValve> GetDesignValves(TaskExecution taskExecution, GLDesignOperation operation)
        {
            var valves = new List<ValveProperties>();

            Result result = GetGasliftDesignResult(taskExecution);
            if (result == null)
                return valves;

            var resultVectors = result.ResultItems.FirstOrDefault(r => r.Name == "Results Vectors") as TabularDataItem;

            if (resultVectors == null)
                return valves;

            IEnumerable<IValve> catalogValves = GetListOfCatalogValves(result);
            List<ArrayDimension>  tableDimensions = resultVectors.ValueArrays.ToList();
            ArrayDimension valveMd = tableDimensions.FirstOrDefault(a => a.DictionaryKey == "ValveMD");
            ArrayDimension valveUniqueId = tableDimensions.FirstOrDefault(a => a.DictionaryKey == "ValveUniqueIDName");
            ArrayDimension valvePtro = tableDimensions.FirstOrDefault(a => a.DictionaryKey == "Valve Ptro");
            ArrayDimension valveDepth = tableDimensions.FirstOrDefault(a => a.DictionaryKey == "ValveDepthName");
            ArrayDimension valveTemperature = tableDimensions.FirstOrDefault(a => a.DictionaryKey == "Valve temperature");

            if (valveMd == null || valveUniqueId == null || valvePtro == null || valveDepth == null)
                return valves;

            if (valveTemperature == null)
                return valves;

            var valveUniqueIdList = valveUniqueId.DoubleValues;
            var valveTvd = valveDepth.DoubleValues;
            var valveMdList = valveMd.DoubleValues;
            var valveTemperatures = valveTemperature.DoubleValues;
            for (int i = 0; i < valveUniqueIdList.Length; i++)
            {
                // The id column holds doubles and the cast truncates, so 12.0 becomes 12 and -1.0
                // becomes -1.
                var uniqueId = (int)valveUniqueIdList[i];
                // A Guid.Empty parent means these records are not tied to a parent object.
                var props = new ValveProperties(Guid.Empty);
                props.UniqueID = uniqueId;

                if (uniqueId >= 0)
                {
                    string strError;
                    IValve gasliftValve = GetValveFromId(uniqueId, out strError, catalogValves);
                    if (gasliftValve != null)
                    {
                        PopulatePropsFromCatalogValve(props, gasliftValve);
                        props.TVD = valveTvd[i];
                        props.MD = valveMdList[i];
                        props.Temperature = valveTemperatures[i];
                        valves.Add(props);
                    }
                }
            }

            return valves;
        }

        /// <summary>
        /// Returns the same catalog list that GetDesignValves and InstallValves match ids against,
        /// or an empty sequence when no design result exists.
        /// </summary>
        public static IEnumerable<IValve> GetListOfCatalogValves(TaskExecution taskExecution)
        {
            Result result = GetGasliftDesignResult(taskExecution);
            if (result == null)
                return Enumerable.Empty<IValve>();

            return GetListOfCatalogValves(result);
        }

        /// <summary>
        /// Returns false when there is no design result or when the result lacks the
        /// "ValveSystemName" item.
        /// </summary>
        public static bool IsVpcRun(TaskExecution taskExecution)
        {
            Result result = GetGasliftDesignResult(taskExecution);
            if (result == null)
                return false;

            var isVpc = IsVpc(result);
            return isVpc;
        }

        /// <summary>
        /// Converts each table row into a ValveInfo and installs all of them in one transaction,
        /// which is committed only after the inner InstallValves returns; if that call throws,
        /// Commit is not reached. Returns the number of injections created, or 0 when the result,
        /// the table or any of the MD, id, Ptro or spring pressure columns is missing.
        /// </summary>
        public static int InstallValves(TaskExecution taskExecution, GLDesignOperation operation)
        {
            Result result = GetGasliftDesignResult(taskExecution);
            if (result == null)
                return 0;

            IEnumerable<IValve> valves = GetListOfCatalogValves(result);

            var resultVecotrs = result.ResultItems.FirstOrDefault(r => r.Name == "Results Vectors") as TabularDataItem;

            if (resultVecotrs == null)
                return 0;


            List<ArrayDimension> tableDimensions = resultVecotrs.ValueArrays.ToList();
            ArrayDimension valveMd = tableDimensions.FirstOrDefault(a => a.DictionaryKey == "ValveMD");
            ArrayDimension valveUniqueId = tableDimensions.FirstOrDefault(a => a.DictionaryKey == "ValveUniqueIDName");
            ArrayDimension valvePtro = tableDimensions.FirstOrDefault(a => a.DictionaryKey == "Valve Ptro");
            ArrayDimension valveSpringPressure = tableDimensions.FirstOrDefault(a => a.DictionaryKey == "ValveSpringPressureName");

            if (valveMd == null || valveUniqueId == null || valvePtro == null || valveSpringPressure == null)
                return 0;

            var valveInfo = new List<ValveInfo>();
            // The row count comes from the MD column, and the id, Ptro and spring pressure columns
            // are read at the same index.
            for (int i = 0; i < valveMd.DoubleValues.Length; i++)
            {
                ValveInfo vi = new ValveInfo()
                {
                    Id = (int)valveUniqueId.DoubleValues[i],
                    MD = valveMd.DoubleValues[i],
                    Ptro = valvePtro.DoubleValues[i],
                    SpringPressure = valveSpringPressure.DoubleValues[i]
                };
                valveInfo.Add(vi);
            }

            int res;
            using (var transaction = NuDataManager.NewTransaction())
            {
                res = InstallValves(valveInfo, operation, transaction, valves);
                transaction.Commit();
            }

            return res;
        }

        /// <summary>
        /// The caller owns the transaction and commits it. The order matters: the tubing string is
        /// resolved first and throws if there is none, then existing injections are deleted, then
        /// the name list is reset before any NewName call. An empty valveinfo returns 0 before
        /// anything is deleted.
        /// </summary>
        public static int InstallValves(IEnumerable<ValveInfo> valveinfo, GLDesignOperation operation,
            INuTransaction transaction, IEnumerable<IValve> catalogValves)
        {
            WellHead wellHead = GetWellHead(operation);
            List<ValveInfo> valveInfoList = valveinfo.ToList();
            if (valveInfoList.Count == 0)
                return 0;

            // The VPC flag for placeholder rows is taken from the first catalog valve and decides
            // which common properties receive the placeholder data.
            bool isVpc = catalogValves.First().IsVpcValve;
            // Injections are placed on the first well string of the default borehole that reports
            // valid tubing.
            WellString possitionString = wellHead.DefaultBorehole.WellStrings.FirstOrDefault(x => x.IsValidTubing);
            if (possitionString == null)
                throw new Exception("well has no tubing");

            ICatalogDataService cds = ServiceDirectory.GetService<ICatalogDataService>();

            RemoveExistingGaslifts(operation);

            InitNames();
            int valveCount = 0;

            // A single placeholder instance is shared by every id -1 row, because its values
            // depend only on the operation.
            var dummyValve = new DummyValve(operation.Manufacturer, operation.Series, operation.ValveSize, operation.MinPortDiamaeter);

            foreach (var info in valveInfoList)
            {
                string strError;

                IValve gasliftValve = null;
                // An id of -1 marks a row with no catalog valve, and that row is filled from the
                // placeholder below.
                if (info.Id != -1)
                {
                    gasliftValve = GetValveFromId(info.Id, out strError, catalogValves);
                    // A catalog miss has already been logged. No injection is created for it and
                    // it is not counted.
                    if (gasliftValve == null)
                        continue;
                }

                // Both new objects are created in the tubing string's data source and locked in
                // the transaction before their properties are set.
                INuDataSource dataSource = possitionString.DataSource;
                var gasLiftInj = FacadeAccessor.Create<GasLiftInjection>(dataSource);
                var downholeLocation = FacadeAccessor.Create<DownholeLocation>(dataSource);
                transaction.Lock(gasLiftInj);
                transaction.Lock(downholeLocation);
                gasLiftInj.Location = downholeLocation;
                gasLiftInj.WellString = possitionString;

                // For VPC designs the row's Ptro is also written to the common properties, in
                // addition to the injection's own Ptro set below.
                if (info.Id == -1)
                {
                    PopulatePropsFormDummyValve(gasLiftInj, dummyValve, isVpc);
                    if (isVpc)
                        gasLiftInj.GetCommonProperties(true).Ptro = info.Ptro;
                }
                else
                {
                    PopulatePropsFromCatalogValve(gasLiftInj, gasliftValve);

                    if (gasliftValve.IsVpcValve)
                        gasLiftInj.GetCommonProperties(true).Ptro = info.Ptro;
                }

                // Ptro and spring pressure are set on every row, whether it is a catalog valve or
                // a placeholder.
                gasLiftInj.Ptro = info.Ptro;
                gasLiftInj.SpringPressure = info.SpringPressure;
                var md = info.MD;
                downholeLocation.TopMeasuredDepth = md;
                // Replaces the name given by the populate step with a unique Manufacturer_Series
                // name.
                gasLiftInj.Name = NewName(gasLiftInj, isVpc);
                valveCount++;
            }

            // The flow path is refreshed once after all injections are placed, and not at all when
            // none were created.
            if (valveCount > 0)
                wellHead.RefreshFlowPath();

            return valveCount;
        }

        /// <summary>
        /// Placeholder valve for rows with id -1. Its type and name are "DUMMY", and all geometry
        /// and flow coefficients are NaN because no catalog data exists for it.
        /// </summary>
        private class DummyValve
        {
            public DummyValve(string manufacturer, string series, double valveSize, double minPortDiameter)
            {
                this.Manufacturer = manufacturer;
                this.ValveType = "DUMMY";
                this.Series = "";
                // When the operation's series is the "any series" label, the placeholder's series
                // stays empty instead of carrying that label.
                if (series != Velroren.Production.Engineering.Model.StandardDomain.Properties.CoreStrings.GignosticsAnySeries_Label)
                    this.Series = series;
                this.ValveSize = valveSize;
                this.PortSize = double.NaN;
                this.PortArea = double.NaN;
                this.BellowArea = double.NaN;
                this.DischargeCoefficient = double.NaN;
                this.DischargeToFullyOpen = double.NaN;
                this.Name = "DUMMY";
            }

            public string Manufacturer
            {
                get;
                set;
            }

            public string Series
            {
                get;
                set;
            }

            public string Name
            {
                get;
                set;
            }

            public string ValveType
            {
                get;
                set;
            }

            public double ValveSize
            {
                get;
                set;
            }

            public double PortSize
            {
                get;
                set;
            }

            public double PortArea
            {
                get;
                set;
            }

            public double BellowArea
            {
                get;
                set;
            }

            public double DischargeCoefficient
            {
                get;
                set;
            }

            public double DischargeToFullyOpen
            {
                get;
                set;
            }
        }

        private static Result GetGasliftDesignResult(TaskExecution taskExecution)
        {
            return GLDesignResultsProvider.GetGasliftDesignResult(taskExecution);
        }

        /// <summary>
        /// The result's VPC flag decides which valve set GasliftValvesGetter returns.
        /// </summary>
        private static IEnumerable<IValve> GetListOfCatalogValves(Result result)
        {
            bool isVpc = IsVpc(result);
            var catalogValves = new GasliftValvesGetter(isVpc).Valves;

            return catalogValves;
        }

        /// <summary>
        /// Reads the boolean of the first scalar item named "ValveSystemName"; when that item is
        /// missing, the design is treated as non-VPC.
        /// </summary>
        private static bool IsVpc(Result result)
        {
            bool isVpc = false;
            ScalarDataItem valveSystem = result.ResultItems.OfType<ScalarDataItem>().FirstOrDefault(r => (r.Name == "ValveSystemName"));
            if (valveSystem != null)
            {
                isVpc = valveSystem.BooleanValue;
            }
            return isVpc;
        }

        /// <summary>
        /// isVpc picks which common property set of the injection receives the manufacturer,
        /// series, type, port size and bellows area. The other fields go straight onto the
        /// injection.
        /// </summary>
        private static void PopulatePropsFormDummyValve(GasLiftInjection gasLiftInj, DummyValve valva, bool isVpc)
        {
            var properties = gasLiftInj.GetCommonProperties(isVpc);
            properties.Manufacturer = valva.Manufacturer;
            properties.Series = valva.Series;
            gasLiftInj.Name = valva.Name;
            properties.ValveType = "DUMMY";
            gasLiftInj.ValveSize = valva.ValveSize;
            properties.PortSize = valva.PortSize;
            gasLiftInj.PortArea = valva.PortArea;
            properties.BellowArea = valva.BellowArea;
            gasLiftInj.DischargeCoefficient = valva.DischargeCoefficient;
            gasLiftInj.DischargeToFullyOpen = valva.DischargeToFullyOpen;
        }

        /// <summary>
        /// Applies the same mapping as the overload above, but onto an in-memory ValveProperties,
        /// where DpToFullyOpen takes the placeholder's DischargeToFullyOpen.
        /// </summary>
        private static void PopulatePropsFormDummyValve(ValveProperties gasLiftInj, DummyValve valva)
        {
            gasLiftInj.Manufacturer = valva.Manufacturer;
            gasLiftInj.Series = valva.Series;
            gasLiftInj.Name = valva.Name;
            gasLiftInj.ValveType = "DUMMY";
            gasLiftInj.ValveSize = valva.ValveSize;
            gasLiftInj.PortSize = valva.PortSize;
            gasLiftInj.PortArea = valva.PortArea;
            gasLiftInj.BellowArea = valva.BellowArea;
            gasLiftInj.DischargeCoefficient = valva.DischargeCoefficient;
            gasLiftInj.DpToFullyOpen = valva.DischargeToFullyOpen;
        }

        /// <summary>
        /// The valve's own IsVpcValve chooses the common property set. The Name set here is
        /// overwritten by NewName in InstallValves.
        /// </summary>
        private static void PopulatePropsFromCatalogValve(GasLiftInjection gasLiftInj, IValve valve)
        {
            var properties = gasLiftInj.GetCommonProperties(valve.IsVpcValve);

            properties.Manufacturer = valve.Manufacturer;
            properties.Series = valve.Series;
            gasLiftInj.Name = DefineName(valve);
            properties.ValveType = valve.ValveTypeName;
            gasLiftInj.ValveSize = valve.ValveSize;
            properties.PortSize = valve.PortSizeValue;
            gasLiftInj.PortArea = valve.PortAreaValue;
            properties.BellowArea = valve.BellowsAreaValue;
            gasLiftInj.DischargeCoefficient = valve.DischargeCoefficientValue;
            gasLiftInj.DischargeToFullyOpen = valve.DpToFullyOpenValue;
        }

        /// <summary>
        /// Fills the in-memory record for GetDesignValves; unlike the injection path, this keeps
        /// the name from DefineName.
        /// </summary>
        private static void PopulatePropsFromCatalogValve(ValveProperties gasLiftInj, IValve valve)
        {
            gasLiftInj.Manufacturer = valve.Manufacturer;
            gasLiftInj.Series = valve.Series;
            gasLiftInj.Name = DefineName(valve);
            gasLiftInj.ValveType = valve.ValveTypeName;
            gasLiftInj.ValveSize = valve.ValveSize;
            gasLiftInj.PortSize = valve.PortSizeValue;
            gasLiftInj.PortArea = valve.PortAreaValue;
            gasLiftInj.BellowArea = valve.BellowsAreaValue;
            gasLiftInj.DischargeCoefficient = valve.DischargeCoefficientValue;
            gasLiftInj.DpToFullyOpen = valve.DpToFullyOpenValue;
        }

        /// <summary>
        /// Falls back to Manufacturer_Series when the catalog name is null or empty, so
        /// manufacturer M with series S gives "M_S".
        /// </summary>
        public static string DefineName(IValve valve)
        {
            string name = valve.Name;
            if (string.IsNullOrEmpty(name))
            {
                name = valve.Manufacturer + "_" + valve.Series;
            }
            return name;
        }

        /// <summary>
        /// This list is shared by all callers across calls. InstallValves clears it through
        /// InitNames, so names are unique within one install.
        /// </summary>
        private static readonly List<string> UniqueNames = new List<string>();

        private static void InitNames()
        {
            UniqueNames.Clear();
        }

        /// <summary>
        /// Builds the base name from the common properties chosen by isVpc and asks
        /// DataHelper.GetUniqueName for a name not already in UniqueNames. It then records that
        /// name so later valves in the same install avoid it.
        /// </summary>
        private static string NewName(GasLiftInjection valve, bool isVpc)
        {
            var properties = valve.GetCommonProperties(isVpc);
            string baseName = properties.Manufacturer + "_" + properties.Series;
            string uniqueName = DataHelper.GetUniqueName(baseName, UniqueNames, false);
            UniqueNames.Add(uniqueName);
            return uniqueName;
        }

        /// <summary>
        /// Holds one row of the design table: the catalog id (-1 for a placeholder), measured
        /// depth, Ptro and spring pressure.
        /// </summary>
        public class ValveInfo
        {
            public int Id
            {
                get;
                set;
            }

            public double MD
            {
                get;
                set;
            }

            public double Ptro
            {
                get;
                set;
            }

            public double SpringPressure
            {
                get;
                set;
            }
        }

        /// <summary>
        /// Does a linear search by catalog ID, and the first match wins when ids repeat. On a miss
        /// it logs the not-found message followed by the id and returns null; strError is left
        /// empty either way.
        /// </summary>
        public static IValve GetValveFromId(int id, out string strError, IEnumerable<IValve> valves)
        {
            strError = string.Empty;
            var item = valves.FirstOrDefault(c => c.ID == id);

            if (item == null)
            {
                string message = string.Format("{0}{1}", CoreStrings.ValveNotFound_Error, id);
                NuLogger.Error(message);
            }
            return item;
        }

        /// <summary>
        /// Deletes every gas-lift injection on the well in its own transaction, which is committed
        /// before the new injections are created.
        /// </summary>
        private static void RemoveExistingGaslifts(GLDesignOperation operation)
        {
            WellHead wellHead = GetWellHead(operation);
            var host = ServiceDirectory.GetService<IDomainObjectHost>();
            var injections = wellHead.AllGasliftInjections;
            using (var transaction = NuDataManager.NewTransaction())
            {
                foreach (var injection in injections)
                {
                    transaction.Lock(injection);
                    EquipmentAccessor.GetFacadeAccessor(host).Delete(injection);
                }
                transaction.Commit();
            }
        }

        /// <summary>
        /// Throws when the operation's context is not a WellHead, so install calls fail before
        /// anything is deleted or created.
        /// </summary>
        private static WellHead GetWellHead(GLDesignOperation operation)
        {
            var wellHead = operation.Context as WellHead;
            if (wellHead == null)
            {
                throw new Exception("No well assigned to operation");
            }

            return wellHead;
        }
    }
}
