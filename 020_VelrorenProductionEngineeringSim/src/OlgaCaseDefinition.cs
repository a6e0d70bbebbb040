/*
 * Gathers every section of a simulation case into one object that callers fill in and read back.
 * Ten keyword sections sit behind getters that build a default instance on first read, so a caller
 * can write through one, such as CaseParameters.Title, without creating anything first. The fluid
 * component lists, the feed list and ProfileData are instead built in the constructor, and they
 * become null only if a caller assigns null.
 */
using System.Collections.Generic;

namespace Velroren.Production.Engineering.Simulation.Olga
{
    public class OlgaCaseDefinition
    {
        #region Private Variables
        /// <summary>
        /// Each backing field starts null and stays null until its property is read or assigned;
        /// the first read stores a new default object here.
        /// </summary>
        private OlgaCaseParameters _caseParameters = null;
        private OlgaOptions _options = null;
        private OlgaFiles _files = null;
        private OlgaIntegration _integration = null;
        private OlgaRestart _restart = null;
        private OlgaWaterOptions _waterOptions = null;
        private OlgaTrend _trend = null;
        private OlgaOutput _output = null;
        private OlgaProfile _profile = null;
        private OlgaTrendData _trendData = null;
        #endregion

        #region Public Variables

        /// <summary>
        /// The three component lists share one element type, so the compiler does not stop an item
        /// meant for one list from being added to another.
        /// </summary>
        public List<BlackOilComponent> WaterComponent { get; set; }

        public List<BlackOilComponent> GasComponent { get; set; }

        public List<BlackOilComponent> OilComponent { get; set; }

        public List<BlackOilFeed> BlackOilFeed { get; set; }

        public OlgaProfileData ProfileData { get; set; }

        #region Getters
        /// <summary>
        /// A read with nothing stored assigns and returns a new default object, so repeated reads
        /// give the same instance. For example, assigning null and then reading returns a fresh
        /// OlgaCaseParameters whose Title, Author, Project and Date are newly created, and the
        /// earlier values are gone. The other nine section properties follow the same pattern.
        /// </summary>
        public OlgaCaseParameters CaseParameters
        {
            get {
                return _caseParameters ?? (_caseParameters = new OlgaCaseParameters());
            }
            set {
                _caseParameters = value;
            }
        }

        public OlgaOptions Options
        {
            get
            {
                return _options ?? (_options = new OlgaOptions());
            }
            set {
                _options = value;
            }
        }

        public OlgaFiles Files
        {
            get
            {
                return _files ?? (_files = new OlgaFiles());
            }
            set
            {
                _files = value;
            }
        }
        public OlgaIntegration Integration
        {
            get
            {
                return _integration ?? (_integration = new OlgaIntegration());
            }
            set
            {
                _integration = value;
            }
        }
        public OlgaRestart Restart
        {
            get
            {
                return _restart ?? (_restart = new OlgaRestart());
            }
            set
            {
                _restart = value;
            }
        }
        public OlgaWaterOptions WaterOptions
        {
            get
            {
                return _waterOptions ?? (_waterOptions = new OlgaWaterOptions());

            }
            set
            {
                _waterOptions = value;
            }
        }
        public OlgaTrend Trend
        {
            get
            {
                return _trend ?? (_trend = new OlgaTrend());
            }
            set
            {
                _trend = value;
            }
        }
        public OlgaOutput Output
        {
            get
            {
                return _output ?? (_output = new OlgaOutput());
            }
            set
            {
                _output = value;
            }
        }
        public OlgaProfile Profile
        {
            get
            {
                return _profile ?? (_profile = new OlgaProfile());
            }
            set
            {
                _profile = value;
            }
        }
        public OlgaTrendData TrendData
        {
            get
            {
                return _trendData ?? (_trendData = new OlgaTrendData());
            }
            set
            {
                _trendData = value;
            }
        }
        #endregion
        #endregion
        /// <summary>
        /// Unlike the sections, these members are created eagerly, so a new case has empty lists
        /// rather than null ones. Their setters accept null and do not replace it.
        /// </summary>
        public OlgaCaseDefinition()
        {
            ProfileData = new OlgaProfileData();
            BlackOilFeed = new List<BlackOilFeed>();
            OilComponent = new List<BlackOilComponent>();
            GasComponent = new List<BlackOilComponent>();
            WaterComponent = new List<BlackOilComponent>();
        }
    }
}
