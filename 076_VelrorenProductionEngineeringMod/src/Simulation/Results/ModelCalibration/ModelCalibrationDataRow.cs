/*
 * Keeps one model calibration case as a single row of data, in two groups. The first group of
 * properties has no storage of its own: each one reads and writes the matching member of a private
 * FCMatchingDataRow that is created with the instance. The second group holds its own values,
 * which are heat transfer options, a swap angle, branch node ids and two sets of flags. The bools
 * start false, the string starts null, and the enum properties start at their enum's zero value
 * until a caller sets them.
 */
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results.ModelCalibration
{
    public class ModelCalibrationDataRow
    {
        /// <summary>
        /// Created once per instance and never exposed or replaced, so the properties in the base
        /// data region are the only way to reach it.
        /// </summary>
        readonly FCMatchingDataRow _fcMatchingDataRow = new FCMatchingDataRow();

        #region [ BASE DATA ]

        /// <summary>
        /// Every property in this region passes straight through to the wrapped row, so a value set
        /// here is stored there and a get always reflects the wrapped row's current value.
        /// </summary>
        public string Name { get => _fcMatchingDataRow.Name; set => _fcMatchingDataRow.Name = value; }
        public int CaseIndex { get => _fcMatchingDataRow.CaseIndex; set => _fcMatchingDataRow.CaseIndex = value; }
        public double RMSTemperature { get => _fcMatchingDataRow.RMSTemperature; set => _fcMatchingDataRow.RMSTemperature = value; }
        public double RMSPressure { get => _fcMatchingDataRow.RMSPressure; set => _fcMatchingDataRow.RMSPressure = value; }
        public double RMSHoldup { get => _fcMatchingDataRow.RMSHoldup; set => _fcMatchingDataRow.RMSHoldup = value; }
        public double RMSTotal { get => _fcMatchingDataRow.RMSTotal; set => _fcMatchingDataRow.RMSTotal = value; }
        public double UFactor { get => _fcMatchingDataRow.UFactor; set => _fcMatchingDataRow.UFactor = value; }
        public double VerticalFriction { get => _fcMatchingDataRow.VerticalFriction; set => _fcMatchingDataRow.VerticalFriction = value; }
        public double VerticalHoldup { get => _fcMatchingDataRow.VerticalHoldup; set => _fcMatchingDataRow.VerticalHoldup = value; }
        public double HorizontalFriction { get => _fcMatchingDataRow.HorizontalFriction; set => _fcMatchingDataRow.HorizontalFriction = value; }
        public double HorizontalHoldup { get => _fcMatchingDataRow.HorizontalHoldup; set => _fcMatchingDataRow.HorizontalHoldup = value; }

        #endregion

        #region [ EXTRA DATA]
        
        public bool IsWellHeatTransferOptionOverridden { get; set; } = false;

        /// <summary>
        /// This property has no initializer, so it holds the enum's zero value until it is
        /// assigned.
        /// </summary>
        public FilmCoeffMethod WellFilmMethod { get; set; }

        public double SwapAngle { get; set; }

        public bool HasMeassuredData { get; set; } = false;

        public bool IsFlowlineHeatTransferOptionOverridden { get; set; } = false;

        public FilmCoeffMethod FlowlineFilmMethod { get; set; }
        
        public PipeBurialMethod FlowlineBurialMethod { get; set; }

        /// <summary>
        /// This stays null until a caller assigns it; nothing in this class builds or parses it.
        /// </summary>
        public string BranchNodeDurableIds { get; set; } = null;

        /// <summary>
        /// The Calibrated flags here and the Selected flags below are independent bools, and
        /// nothing in this class keeps them consistent with each other or with the factor values.
        /// </summary>
        public bool IsHorizontalFrictionCalibrated { get; set; } = false;

        public bool IsHorizontalHoldupCalibrated { get; set; } = false;

        public bool IsVerticalFrictionCalibrated { get; set; } = false;

        public bool IsVerticalHoldupCalibrated { get; set; } = false;

        public bool IsUFactorCalibrated { get; set; } = false;

        /// <summary>
        /// The two flow correlation flags have no Selected counterpart in this class.
        /// </summary>
        public bool IsVerticalFlowCorrelationCalibrated { get; set; } = false;

        public bool IsHorizontalFlowCorrelationCalibrated { get; set; } = false;

        public bool IsHorizontalFrictionSelected { get; set; } = false;

        public bool IsHorizontalHoldupSelected { get; set; } = false;
        
        public bool IsVerticalFrictionSelected { get; set; } = false;

        public bool IsVerticalHoldupSelected { get; set; } = false;
        
        public bool IsUFactorSelected { get; set; } = false;

        #endregion

    }
}
