/*
 * Builds the data and images behind a perforation analysis report from one task execution's
 * results. The constructor retrieves the results once and turns them into lists of report records:
 * row-based lists for guns and tubulars, one list per gun for hole details, and single-record
 * lists for summary values. The report reads these lists through the properties and creates the
 * master report lazily. Diagram images are drawn on demand on an STA thread from records that
 * share the same index across the gun lists. A change to unit settings clears the cached images so
 * they are redrawn on the next read.
 */
using Velroren.Ocean.Units;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Common.Subscription;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.OceanServices;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;
using Velroren.Production.Engineering.PerforationAnalysis.Reports;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using Telerik.Reporting;

namespace Velroren.Production.Engineering.PerforationAnalysis
{


    public class PerforationAnalysisReportsViewModel : ViewModel
    {

        #region Private fields
        private readonly List<CompletionRecord> _completionDataRecords;
        private readonly List<FormationRecord> _formationDataRecords;
        private readonly string _title;
        private readonly ResultDataFormatter _resultDataFormatter;

        private readonly List<GeneralData> _generalDataReportRecords;
        private readonly List<MasterReportRecord> _masterReportRecords;
        private readonly List<PerforatingSystemRecord> _perforatingSystemRecords;
        private readonly List<TubularRecord> _tubularRecords;
        /// <summary>
        /// Protected so derived view models can read the retrieved results; stays null when no
        /// provider is given.
        /// </summary>
        protected readonly PerforationAnalysisResults _perforationAnalysisResult;
        private readonly List<GunSystemRecord> _gunSystemRecords;
        /// <summary>
        /// Holds one list per gun, in gun order, so index i lines up with index i of the gun-system
        /// and perforating-system records.
        /// </summary>
        private readonly List<PerforatingSystemDetailRecord>[] _perforatingSystemDetailRecord;
        private readonly List<CompletionTabularRecord> _completionTabularRecords;
        private readonly List<FormationTabularRecord> _formationTabularRecords;
        private readonly List<FluidTabularRecord> _fluidTabularRecorfds;

        /// <summary>
        /// Lazy cache filled on the first read of MasterReportSource once results contain at least
        /// one gun.
        /// </summary>
        private InstanceReportSource _masterReportSource;

        /// <summary>
        /// Cache of drawn diagrams, cleared by UnitSettingsChanged so the next read of Sources
        /// redraws them in the new units.
        /// </summary>
        private List<Image> _sources;

        #endregion

        #region C'tor

        public PerforationAnalysisReportsViewModel(string title, TaskExecution taskExecution, PerforationAnalysisResultsProvider perforationAnalysisResultsProvider)
            : this(title, taskExecution, perforationAnalysisResultsProvider, ServiceDirectory.GetService<IUnitSystemService>(), ServiceDirectory.GetService<IProductionUnitsService>())
        {
        }

        /// <summary>
        /// The formatter is created before the provider check, so it exists even when no results
        /// are loaded.
        /// </summary>
        public PerforationAnalysisReportsViewModel(string title, TaskExecution taskExecution, PerforationAnalysisResultsProvider perforationAnalysisResultsProvider,
            IUnitSystemService unitSystemService, IProductionUnitsService productionUnitsService)
        {
            _title = title;
            _resultDataFormatter = new ResultDataFormatter(unitSystemService, productionUnitsService);

            // With no provider, no unit subscription is registered and every record list and the
            // result field stay null.
            if (perforationAnalysisResultsProvider == null) return;

            // Ties unit-setting changes to UnitSettingsChanged, which drops the cached images and
            // raises Refresh.
            var unitSettingsChangedSubscription = new UnitSettingsChangedSubscription(ServiceDirectory.GetService<IUnitServiceSettings>(), UnitSettingsChanged);
            RegisterSubscription(unitSettingsChangedSubscription);

            _perforationAnalysisResult = PerforationAnalysisResultsProvider.RetrieveResults(taskExecution);

            var presentationService = ServiceDirectory.GetService<IPresentationService>();

            // Prepare Master Report
            _masterReportRecords = new List<MasterReportRecord> { new MasterReportRecord(GetVersion(), presentationService.OriginatingWorkspaceLocation) };

            // Prepare Summary Report Record
            _generalDataReportRecords = new List<GeneralData> { GetGeneralData(_perforationAnalysisResult) };

            // One record per row of the merged per-gun data, and each record receives the publish
            // hook.
            _perforatingSystemRecords = CreateRecords(PerforationSystemReportData(_perforationAnalysisResult), (resultMap, formatter, index) =>
                new PerforatingSystemRecord(resultMap, formatter, index, SelectResultForPublish));

            // Detail records need per-gun hole results, so they are built only when gun results
            // exist.
            if (_perforationAnalysisResult.GunResults != null)
            {
                _perforatingSystemDetailRecord = CreatePerforatingSystemDetailRecords(_perforationAnalysisResult.GunResults.ToArray());
            }

            // All records below read the summary result, so they are skipped when it is null and
            // their fields stay null.
            if (_perforationAnalysisResult.SummaryResult != null)
            {
                // The two-argument lambda selects the single-value overload, so this list and the
                // other summary-based lists each hold exactly one record.
                _completionDataRecords = CreateRecords(_perforationAnalysisResult.SummaryResult.ToDictionary(), (resultMap, formatter) => new CompletionRecord(resultMap, formatter));

                _formationDataRecords =
                    CreateRecords(_perforationAnalysisResult.SummaryResult.ToDictionary(), (resultMap, formatter) => new FormationRecord(resultMap, formatter));


                // GunResults.ToArray() sits inside the lambda, so it is evaluated again for each
                // tubular row.
                _tubularRecords = CreateRecords(TubularSystemReportData(_perforationAnalysisResult), (resultMap, formatter, index) => new TubularRecord(resultMap, formatter, index, _perforationAnalysisResult.GunResults.ToArray()));
                _gunSystemRecords = CreateRecords(PerforationSystemReportData(_perforationAnalysisResult), (resultMap, formatter, index) => new GunSystemRecord(resultMap, formatter, index));

                _completionTabularRecords = CreateRecords(_perforationAnalysisResult.SummaryResult.ToDictionary(), (resultMap, formatter) => new CompletionTabularRecord(resultMap, formatter));

                _fluidTabularRecorfds =
                    CreateRecords(_perforationAnalysisResult.SummaryResult.ToDictionary(), (resultMap, formatter) => new FluidTabularRecord(resultMap, formatter));

                _formationTabularRecords =
                    CreateRecords(_perforationAnalysisResult.SummaryResult.ToDictionary(), (resultMap, formatter) => new FormationTabularRecord(resultMap, formatter));

            }
        }

        #endregion

        /// <summary>
        /// Hook passed to every PerforatingSystemRecord; it does nothing here and derived classes
        /// can override it.
        /// </summary>
        protected virtual void SelectResultForPublish(int resultIndex)
        {
        }

        #region Public Properties

        public bool Refresh { get; set; }

        public override string Title
        {
            get
            {
                return _title;
            }
        }

        /// <summary>
        /// Built once. While there are no gun results it returns null, and the check runs again on
        /// the next read.
        /// </summary>
        public InstanceReportSource MasterReportSource
        {
            get
            {
                if ((_masterReportSource == null) && HasResult())
                {
                    // MasterReport receives this view model, so it reads its data through the
                    // record properties above.
                    _masterReportSource = new InstanceReportSource
                    {
                        ReportDocument = new MasterReport(this)
                    };
                }
                return _masterReportSource;
            }
        }

        public List<MasterReportRecord> MasterReportRecords
        {
            get { return _masterReportRecords; }
        }

        public List<GeneralData> GeneralDataRecords
        {
            get { return _generalDataReportRecords; }
        }

        public List<PerforatingSystemRecord> PerforatingSystemRecords
        {
            get { return _perforatingSystemRecords; }
        }

        public List<PerforatingSystemDetailRecord>[] PerforatingSystemDetailRecord
        {
            get { return _perforatingSystemDetailRecord; }
        }

        public List<CompletionRecord> CompletionDataRecords
        {
            get { return _completionDataRecords; }
        }

        public List<FormationRecord> FormationDataRecords
        {
            get { return _formationDataRecords; }
        }

        public List<TubularRecord> TubularRecords
        {

            get { return _tubularRecords; }
        }

        public List<GunSystemRecord> GunSystemRecords
        {
            get { return _gunSystemRecords; }
        }

        public List<CompletionTabularRecord> CompletionTabularRecords
        {
            get { return _completionTabularRecords; }
        }

        public List<FormationTabularRecord> FormationTabularRecords
        {
            get { return _formationTabularRecords; }
        }

        public List<FluidTabularRecord> FluidTabularRecords
        {
            get { return _fluidTabularRecorfds; }
        }

        /// <summary>
        /// Images are drawn on an STA thread. When SetDiagramImages returns null, nothing is cached
        /// and every read draws again.
        /// </summary>
        public List<Image> Sources
        {
            get
            {
                return _sources ?? (_sources = STAThreadUtility.RunInStaThread(SetDiagramImages));
            }
        }

        /// <summary>
        /// Filled as a side effect of drawing the images, with one header per gun, so it is only
        /// set after Sources has been read.
        /// </summary>
        public List<PerforationSystemHeader> perSystemHeader { get; set; }

        #endregion

        #region Private Methods

        private string GetVersion()
        {
            Assembly assembly = Assembly.GetExecutingAssembly();
            Version asmVersion = assembly.GetName().Version;
            return String.Format("{0}.{1}", asmVersion.Major, asmVersion.Minor);
        }

        /// <summary>
        /// A missing result gives an empty-string date, a missing summary gives a null date, and
        /// otherwise the summary's identifying fields are copied.
        /// </summary>
        private GeneralData GetGeneralData(PerforationAnalysisResults perforationAnalysisResult)
        {
            if (perforationAnalysisResult == null) return new GeneralData(String.Empty);

            var summaryResult = perforationAnalysisResult.SummaryResult;
            return summaryResult != null
                ? new GeneralData(summaryResult.ReportDate)
                {
                    WellName = summaryResult.WellName,
                    FieldName = summaryResult.FieldName,
                    CountryName = summaryResult.CountryName,
                    GeneratedBy = summaryResult.GeneratedBy,
                    GeneratedFor = summaryResult.GeneratedFor
                }
                : new GeneralData(null);
        }

        private bool HasResult()
        {
            return (_perforationAnalysisResult.GunResults != null) && _perforationAnalysisResult.GunResults.Any();
        }

        /// <summary>
        /// The row count is the longest vector's length; for vectors of length 3 and 5, five
        /// records are built with indexes 0 to 4. DefaultIfEmpty makes an empty map give 0, so
        /// factories must cope with indexes past shorter vectors.
        /// </summary>
        private List<T> CreateRecords<T>(Dictionary<string, IResultVector> resultVectorMap, Func<Dictionary<string, IResultVector>, ResultDataFormatter, int, T> factory)
        {
            int rowCount = resultVectorMap.Select(kvp => ResultDataFormatter.GetLength(kvp.Value)).DefaultIfEmpty().Max();
            return CreateRecords(resultVectorMap, rowCount, factory);
        }

        /// <summary>
        /// An empty map yields an empty list whatever rowCount is.
        /// </summary>
        private List<T> CreateRecords<T>(Dictionary<string, IResultVector> resultVectorMap, int rowCount, Func<Dictionary<string, IResultVector>, ResultDataFormatter, int, T> factory)
        {
            var records = new List<T>();
            if (resultVectorMap.Any())
            {
                for (int index = 0; index < rowCount; index++)
                {
                    records.Add(factory.Invoke(resultVectorMap, _resultDataFormatter, index));
                }
            }
            return records;
        }

        /// <summary>
        /// Rows are counted from the primary vector alone; if that key is absent, rowCount stays 0
        /// and the list is empty.
        /// </summary>
        private List<T> CreateRecords<T>(Dictionary<string, IResultVector> resultVectorMap, Dictionary<string, IResultValue> resultScalarMap, string primaryVectorKey, Func<Dictionary<string, IResultVector>, Dictionary<string, IResultValue>, ResultDataFormatter, int, T> factory)
        {
            IResultVector primaryVector;
            int rowCount = 0;
            if (resultVectorMap.TryGetValue(primaryVectorKey, out primaryVector))
            {
                rowCount = ResultDataFormatter.GetLength(primaryVector);
            }

            return CreateRecords(resultVectorMap, resultScalarMap, rowCount, factory);
        }

        /// <summary>
        /// Same loop as the vector-only overload, but the scalar map is handed unchanged to every
        /// row.
        /// </summary>
        private List<T> CreateRecords<T>(Dictionary<string, IResultVector> resultVectorMap, Dictionary<string, IResultValue> resultScalarMap, int rowCount, Func<Dictionary<string, IResultVector>, Dictionary<string, IResultValue>, ResultDataFormatter, int, T> factory)
        {
            var records = new List<T>();
            if (resultVectorMap.Any())
            {
                for (int index = 0; index < rowCount; index++)
                {
                    records.Add(factory.Invoke(resultVectorMap, resultScalarMap, _resultDataFormatter, index));
                }
            }

            return records;
        }

        /// <summary>
        /// Builds exactly one record from scalar values and has no row loop.
        /// </summary>
        private List<T> CreateRecords<T>(Dictionary<string, IResultValue> resultValueMap, Func<Dictionary<string, IResultValue>, ResultDataFormatter, T> factory)
        {
            var records = new List<T>();
            records.Add(factory.Invoke(resultValueMap, _resultDataFormatter));
            return records;
        }

        /// <summary>
        /// One list per gun: rows follow that gun's hole results, counted by the gun-angle vector,
        /// and the gun's own values serve as scalars for each row.
        /// </summary>
        private List<PerforatingSystemDetailRecord>[] CreatePerforatingSystemDetailRecords(IEnumerable<PerforationAnalysisGunResult> gunResultArray)
        {
            return gunResultArray.Select(gunResult =>
                CreateRecords(gunResult.HoleResults.ToDictionary(),
                              gunResult.ToDictionary(),
                              PerforationAnalysisHoleResult.GunAnglesKey,
                              (resultVectorMap, resultScalarMap, formatter, index) => new PerforatingSystemDetailRecord(resultVectorMap, resultScalarMap, formatter, index))).ToArray();
        }

        /// <summary>
        /// Combines each gun's values into one vector map; its longest vector sets how many
        /// perforating-system and gun-system records are built.
        /// </summary>
        private Dictionary<string, IResultVector> PerforationSystemReportData(PerforationAnalysisResults perforationAnalysisResult)
        {
            if ((perforationAnalysisResult == null) || ((perforationAnalysisResult.GunResults == null))) return new Dictionary<string, IResultVector>();

            var guns = perforationAnalysisResult.GunResults;
            var perforationSystemReportData = ResultDataFormatter.MergeDictionary(guns.Select(x => x.ToDictionary()).ToList(), null);

            return perforationSystemReportData;
        }

        /// <summary>
        /// Returns an empty map when the result, its summary or the tubing results are missing,
        /// which makes CreateRecords return no records.
        /// </summary>
        private Dictionary<string, IResultVector> TubularSystemReportData(PerforationAnalysisResults perforationAnalysisResult)
        {
            if ((perforationAnalysisResult == null) || (perforationAnalysisResult.SummaryResult == null) || (perforationAnalysisResult.SummaryResult.TubingResults == null)) return new Dictionary<string, IResultVector>();

            var tubularSystemReportData = perforationAnalysisResult.SummaryResult.TubingResults.ToDictionary();
            return tubularSystemReportData;
        }

        /// <summary>
        /// Drawing needs at least one gun detail list and a non-empty list of every record kind it
        /// reads by index.
        /// </summary>
        private bool CanDraw()
        {
            return _perforatingSystemDetailRecord.Any() &&
                    _gunSystemRecords.Any() &&
                    _perforatingSystemRecords.Any() &&
                    _formationDataRecords.Any() &&
                    _completionDataRecords.Any();
        }

        /// <summary>
        /// Clears the cached images before raising Sources, so a binding that reads it again gets a
        /// redraw in the new units.
        /// </summary>
        private void UnitSettingsChanged(object sender, UnitSettingsEventArgs e)
        {
            _sources = null;
            OnPropertyChanged(() => Sources);
            Refresh = true;
            OnPropertyChanged(() => Refresh);
        }

        /// <summary>
        /// Runs through the Sources getter on an STA thread. Lists at the same index i describe the
        /// same gun, and only the first formation and completion records are used.
        /// </summary>
        private List<Image> SetDiagramImages()
        {
            if (CanDraw())
            {
                var Diagram = new List<Image>();
                perSystemHeader = new List<PerforationSystemHeader>();

                var formationData = _formationDataRecords.FirstOrDefault();
                var completionRecord = _completionDataRecords.FirstOrDefault();

                if (formationData == null || completionRecord == null)
                {
                    return null;
                }

                // Starting at double.MinValue lets the first valid damage zone always win the
                // comparison.
                double maxDamagedZoneDiameter = double.MinValue;
                DamagedZoneData damagedZoneData = null;

                // need to pick largest damageZoneThickness/diameter for computing number of cells.
                for (int i = 0; i < _gunSystemRecords.Count; i++)
                {
                    // Every gun's zone uses the same thickness and borehole diameter, so the zones
                    // differ only by each gun's detail records.
                    var damageZone = new DamagedZoneData(formationData.DamagedZoneThickness, completionRecord.BoreholeDiameter,
                      _perforatingSystemDetailRecord[i]);
                    // Invalid zones are skipped. If none is valid, damagedZoneData stays null.
                    if (!damageZone.IsValid)
                        continue;
                    if (damageZone.Diameter > maxDamagedZoneDiameter)
                    {
                        maxDamagedZoneDiameter = damageZone.Diameter;
                        damagedZoneData = damageZone;
                    }
                }

                for (int i = 0; i < _gunSystemRecords.Count; i++)
                {
                    // Every diagram shares the single largest damage zone, so all images are drawn
                    // on the same basis.
                    var Draw_perforationSystem = new DrawPerforationSystem(damagedZoneData)
                    {
                        TubularRecords = _tubularRecords,
                        PerforationSystemDetail = _perforatingSystemDetailRecord[i],
                        StrGunOD = _gunSystemRecords[i].GunOD,
                        StrDamageZoneThickness = formationData.DamagedZoneThickness,
                        StrBoreholeDiameter = completionRecord.BoreholeDiameter,
                        BoreholeFluid = completionRecord.Wellborefluid,
                        PerfSystemRecord = _perforatingSystemRecords[i]
                    };

                    // Strips the brackets from unit labels; for example, "(in)" becomes "in" for
                    // the header text.
                    string str_charge_unit = _gunSystemRecords[i].ChargeWeightUnit.Replace("(", String.Empty).Replace(")", String.Empty);
                    string str_gunOD_unit = _gunSystemRecords[i].GunODUnit.Replace("(", String.Empty).Replace(")", String.Empty);
                    string str_shotDensity_unit = _perforatingSystemRecords[i].ShotDensityUnit.Replace("(", String.Empty).Replace(")", String.Empty);

                    // Cuts the shot density at the first dot without rounding: "6.00" gives "6"
                    // and "5.9" gives "5", while text without a dot is kept as it is.
                    var idx = _perforatingSystemRecords[i].ShotDensity.IndexOf('.');
                    var str = _perforatingSystemRecords[i].ShotDensity;
                    var shotdensity = idx < 0 ? str : str.Substring(0, idx);

                    //Summary Header
                    var perfSystemHeader = new PerforationSystemHeader
                    {
                        GunNameWeight = _gunSystemRecords[i].GunSystem + ", " + _gunSystemRecords[i].ChargeWeight + " " + str_charge_unit + ", " + _gunSystemRecords[i].GunOD + " " + str_gunOD_unit,
                        GunPhasingDensity = String.Format("{0}°", _perforatingSystemRecords[i].PhasingAngle) + " Phasing, " + shotdensity + " " + str_shotDensity_unit,
                        RockType = formationData.RockType,
                        RockUCS = formationData.RockStrength + "  " + formationData.RockStrengthUnit,
                        VerticalStress = formationData.VerticalStress + "  " + formationData.VerticalStressUnit,
                        PorePressure = formationData.PorePressure + "   " + formationData.PorePressureUnit
                    };

                    // Without a valid damage zone no image is drawn, but the header is still
                    // added, so Diagram can hold fewer entries than perSystemHeader.
                    if (damagedZoneData != null)
                    {
                        var result = Draw_perforationSystem.Draw();
                        Diagram.Add(result);
                    }

                    perSystemHeader.Add(perfSystemHeader);
                }

                return Diagram;
            }

            // Returning null instead of an empty list leaves Sources uncached, so it tries again
            // on the next read.
            return null;
        }

        #endregion
    }

    /// <summary>
    /// Holds one analysis run: a summary, per-gun results, and arrays of doubles and strings by
    /// key. The virtual properties can be overridden by derived types.
    /// </summary>
    public class PerforationAnalysisResults
    {
        public virtual PerforationAnalysisSummaryResult SummaryResult { get; set; }
        public virtual List<PerforationAnalysisGunResult> GunResults { get; set; }
        public Dictionary<string, double[]> DoubleValuesDataMap { get; set; }
        public Dictionary<string, string[]> StringValuesDataMap { get; set; }
    }
}
