/*
 * Holds one decline-curve forecast loaded from the workspace. Constructor values fix its id,
 * owning entity name and type, database unit system and DCA id. Case and phase are resolved
 * through name references. Loading code then appends schedules in order and may set one historical
 * parameter set. The forecast result is not stored; each read of ForecastResult asks the platform
 * to evaluate it. As an entity source, it lazily builds and caches an entity of its own.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Ofm.Api.Internals;

namespace Velroren.Production.Ofm.Api
{
    /// <summary>
    /// Collect data from the DCA Forecast.
    /// </summary>
    [WorkspaceItem(WorkspaceItemType.Forecast)]
    [DataContract]
    public sealed class Forecast : NamedWorkspaceItem, IEntitySource
    {
        #region Private fields
        /// <summary>
        /// Set once by the constructor and exposed read-only through DcaId.
        /// </summary>
        private int _dcaId;
        private string _forecastEntityName;
        private ForecastEntityType _forecastEntityType;
        private UnitSystem _dbUnitSystem;
        private Entity _entity;

        /// <summary>
        /// These name references are resolved each time Case or Phase is read. They are marked as
        /// data members so they take part in serialization.
        /// </summary>
        [DataMember]
        internal WorkspaceItemNameReference<ForecastCase> CaseReference;
        [DataMember]
        internal WorkspaceItemNameReference<ForecastPhase> PhaseReference;

        private ForecastSchedule _historicalParameters;
        /// <summary>
        /// Readonly list, so the reference never changes, but AddForecastSchedule keeps appending
        /// to it. ForecastSchedules exposes this same list rather than a copy.
        /// </summary>
        private readonly List<ForecastSchedule> _forecastSchedules = new List<ForecastSchedule>();

        #endregion

        #region Internal constructors

        /// <summary>
        /// Case, phase, schedules and historical parameters are not set here. They must be filled
        /// in afterwards through the references and the Add methods.
        /// </summary>
        internal Forecast(WorkspaceItemId id, string name, string entityName, ForecastEntityType entityType, UnitSystem dbUnitSystem,
            int dcaId)
            : base(id, name)
        {
            _dcaId = dcaId;
            _forecastEntityName = entityName;
            _forecastEntityType = entityType;
            _dbUnitSystem = dbUnitSystem;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets/Sets Dca Id.
        /// </summary>
        [DataMember(Order = 0)]
        public int DcaId
        {
            get { return _dcaId; }
        }

        /// <summary>
        /// Gets/Sets forecast case.
        /// </summary>
        [DataMember(Order = 1)]
        public ForecastCase Case
        {
            // Returns whatever the reference resolves to. A case name that matches no item is
            // handled entirely by WorkspaceItemNameReference.
            get { return CaseReference.Reference; }
        }

        /// <summary>
        /// Gets/Sets forecast phase.
        /// </summary>
        [DataMember(Order = 2)]
        public ForecastPhase Phase
        {
            get { return PhaseReference.Reference; }
        }

        /// <summary>
        /// Gets/Sets forecast well.
        /// </summary>
        [DataMember(Order = 3)]
        public String ForecastEntityName
        {
            get { return _forecastEntityName; }
        }

        /// <summary>
        /// Gets/Sets forecast entity type.
        /// </summary>
        [DataMember(Order = 4)]
        public ForecastEntityType ForecastEntityType
        {
            get { return _forecastEntityType; }
        }

        /// <summary>
        /// Gets/Sets if forecast entity type is Completion.
        /// </summary>
        public Boolean IsCompletionForecast
        {
            // True only when ForecastEntityType is Completion. Every other entity type gives
            // false.
            get { return ForecastEntityType == ForecastEntityType.Completion; }
        }

        /// <summary>
        /// Gets/Sets database unit system.
        /// </summary>
        [DataMember(Order = 5)]
        public UnitSystem DbUnitSystem
        {
            get { return _dbUnitSystem; }
            private set { _dbUnitSystem = value; }
        }

        /// <summary>
        /// Get the forecast result.
        /// </summary>
        [DataMember(Order = 6)]
        public Result<double> ForecastResult
        {
            // Each read makes a fresh platform evaluation, so repeated reads repeat the work.
            // Callers that need the value more than once should keep the returned Result.
            get { return WorkspaceItem.Platform.Results.EvaluateForecastResult(this); }
        }

        /// <summary>
        /// Gets/Sets the forecast schedules.
        /// </summary>
        [DataMember(Order = 7)]
        public IEnumerable<ForecastSchedule> ForecastSchedules
        {
            // Schedules come back in the order they were added. Schedule indexes are neither
            // sorted nor checked for duplicates.
            get { return _forecastSchedules; }
        }

        /// <summary>
        /// Gets the historical parameters.
        /// </summary>
        [DataMember(Order = 8)]
        public ForecastSchedule HistoricalParameters
        {
            get { return _historicalParameters; }
            private set { _historicalParameters = value; }
        }
        
        #endregion

        #region Private methods

        /// <summary>
        /// Function to obtain the object source
        /// </summary>
        /// <returns>Entity</returns>
        Entity IObjectSource<Entity>.GetSourcedObject()
        {
            // The cached entity is reused until it has been marked filtered; a new one with a
            // fresh Entity id is then built over this forecast. The cache is shared by all callers
            // of GetSourcedObject on this instance.
            if (_entity == null || _entity.IsFiltered)
            {
                var id = WorkspaceItemId.New(Id.WorkspaceId, WorkspaceItemType.Entity);
                _entity = new Entity(id, Name, this);
            }
            return _entity;
        }

        #endregion

        #region Internal methods

        /// <summary>
        /// Every call appends a new schedule, including repeat calls with the same scheduleIndx.
        /// The parameters pass unchanged into the ForecastSchedule constructor.
        /// </summary>
        internal void AddForecastSchedule(int scheduleIndx, double bValue, double declineRate,
           double startRate, DateTime startDate, double endRate, DateTime endDate, double reserves, 
           double lastHistCum, DateTime lastHistDate, DateTime dateStamp)
        {
            var forecastSchedule = new ForecastSchedule(scheduleIndx, bValue, declineRate, startRate, startDate,
                endRate, endDate, reserves, lastHistCum, lastHistDate, dateStamp);
            _forecastSchedules.Add(forecastSchedule);
        }

        internal void AddHistoricalParameters(int scheduleIndx, double bValue, double declineRate,
         double startRate, DateTime startDate, double endRate, DateTime endDate, double reserves,
         double lastHistCum, DateTime lastHistDate, DateTime dateStamp)
        {
            // Replaces any earlier historical parameter set, so only the last call's values
            // remain.
            HistoricalParameters = new ForecastSchedule(scheduleIndx, bValue, declineRate, startRate,
                startDate,
                endRate, endDate, reserves, lastHistCum, lastHistDate, dateStamp);
        }
        #endregion
    }
    /// <summary>
    /// Class to store the forecast schedule data.
    /// </summary>
    [DataContract]
    public class ForecastSchedule
    {
        #region Internal constructors
        /// <summary>
        /// Empty constructor.
        /// </summary>
        internal ForecastSchedule()
        {

        }
        /// <summary>
        /// Constructor.
        /// </summary>
        internal ForecastSchedule(int scheduleIndex, double bValue, double declineRate,
           double startRate, DateTime startDate, double endRate, DateTime endDate, double reserves,
           double lastHistoricalCumulative, DateTime lastHistoricalDate, DateTime dateStamp)
        {
            // Every argument is copied straight to its property with no range or date checks.
            // Callers must pass values that already agree with each other.
            ScheduleIndex = scheduleIndex;
            BValue = bValue;
            DeclineRate = declineRate;
            StartRate = startRate;
            StartDate = startDate;
            EndRate = endRate;
            EndDate = endDate;
            Reserves = reserves;
            LastHistoricalCumulative = lastHistoricalCumulative;
            LastHistoricalDate = lastHistoricalDate;
            DateStamp = dateStamp;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Schedule index.
        /// </summary>
        [DataMember(Order = 0)]
        public int ScheduleIndex { get; internal set; }

        /// <summary>
        /// B. value
        /// </summary>
        [DataMember(Order = 1)]
        public double BValue { get; internal set; }

        /// <summary>
        /// Decline rate
        /// </summary>
        [DataMember(Order = 2)]
        public double DeclineRate { get; internal set; }

        /// <summary>
        /// Start rate
        /// </summary>
        [DataMember(Order = 3)]
        public double StartRate { get; internal set; }

        /// <summary>
        /// Start date
        /// </summary>
        [DataMember(Order = 4)]
        public DateTime StartDate { get; internal set; }

        /// <summary>
        /// End rate
        /// </summary>
        [DataMember(Order = 5)]
        public double EndRate { get; internal set; }

        /// <summary>
        /// End date
        /// </summary>
        [DataMember(Order = 6)]
        public DateTime EndDate { get; internal set; }

        /// <summary>
        /// Reserves
        /// </summary>
        [DataMember(Order = 7)]
        public double Reserves { get; internal set; }

        /// <summary>
        /// Last historical cumulative value use.
        /// </summary>
        [DataMember(Order = 8)]
        public double LastHistoricalCumulative { get; internal set; }

        /// <summary>
        /// Last historical date used.
        /// </summary>
        [DataMember(Order = 9)]
        public DateTime LastHistoricalDate { get; internal set; }

        /// <summary>
        /// Date Stamp
        /// </summary>
        [DataMember(Order = 10)]
        public DateTime DateStamp { get; internal set; }
        #endregion
    }
}
