/*
 * Holds the settings of one Arps forecast segment: how its start time and start rate are chosen,
 * how it ends, reserves targets, decline settings and a set of flag-and-value pairs. The index
 * constructor fills every setting with a working default, while the parameterless constructor
 * leaves CLR defaults for Clone to overwrite. Clone copies every property into a new instance.
 * Equals and GetHashCode both read the same set of properties, so two segments that compare equal
 * also hash alike.
 */
using System;

namespace Velroren.Production.Ofm.Api.Dca
{
    public class ArpsSegmentDefinition
    {
        /// <summary>
        /// Leaves strings null, numbers 0, flags false, dates at DateTime.MinValue and enums at
        /// zero. Clone relies on this constructor and then assigns every property. A segment left
        /// in this state differs under Equals from an index-built one, whose strings are empty
        /// rather than null.
        /// </summary>
        internal ArpsSegmentDefinition()
        {
        }

        /// <summary>
        /// Also drives the defaults in the index constructor: the index forms the Name and picks
        /// the start rate type.
        /// </summary>
        public long Index { get; set; }
        public string Name { get; set; }
        public StartTimeType StartTimeType { get; set; }
        /// <summary>
        /// Both constructors leave this at DateTime.MinValue. DateTime.Equals compares ticks only,
        /// so two dates that differ only in Kind count as equal here.
        /// </summary>
        public DateTime StartTime_Date { get; set; }
        public double StartTime_MonthsFromEnd { get; set; }
        public StartRateType StartRateType { get; set; }
        public double StartRate_Value { get; set; }
        public double StartRate_ChangeBy { get; set; }
        public double StartRate_ChangeByPercent { get; set; }
        public string ReserveType { get; set; }
        public string PrimaryPhase { get; set; }
        public EndTimeType EndTimeType { get; set; }
        public DateTime EndTime_Date { get; set; }
        public double EndTime_MonthsFromStart { get; set; }
        public EndRateType EndRateType { get; set; }
        public double EndRate { get; set; }
        public string EndRate_Variable { get; set; }
        public ReservesType SegmentReservesType { get; set; }
        public double SegmentReserves { get; set; }
        public string SegmentReservesVariableName { get; set; }
        public ReservesType TotalReservesType { get; set; }
        public double TotalReserves { get; set; }
        public string TotalReservesVariableName { get; set; }
        public UserDeclineType UserDeclineType { get; set; }
        public double UserBValue { get; set; }
        /// <summary>
        /// Clone copies this value, but Equals and GetHashCode leave it out. Two segments that
        /// differ only here therefore compare equal and hash alike. The index constructor leaves it
        /// at 0.
        /// </summary>
        public double RegressionBValue { get; set; }
        public bool UserReInitialize { get; set; }
        public UserDeclineRateType UserDeclineRateType { get; set; }
        public double UserDeclineRate { get; set; }
        public bool UseCapacityLimit { get; set; }
        public double CapacityLimit { get; set; }
        public bool UseSwitchRate { get; set; }
        public double SwitchRate { get; set; }
        public bool UseDaysOff { get; set; }
        public double DaysOff { get; set; }
        public bool UseDowntime { get; set; }
        public double Downtime { get; set; }
        public bool UseTypeWell { get; set; }
        public string TypeWellName { get; set; }

        /// <summary>
        /// Gives a new segment its working defaults. The start time is 0 months from the end, and
        /// the segment ends 120 months from its start at a rate of 0.1. Both reserves are user
        /// input of 0, and both decline choices come from historical regression. Every optional
        /// flag is off, and every string is empty rather than null.
        /// </summary>
        public ArpsSegmentDefinition(long index)
        {
            Index = index;
            // Index 3 gives "# 3", and index -2 gives "# -2".
            Name = "# " + index;
            StartTimeType = StartTimeType.MonthsFromEnd;
            StartTime_Date = DateTime.MinValue;
            StartTime_MonthsFromEnd = 0;
            // An index of 1 or less, including 0 and negatives, gets FromHistorical; an index of 2
            // or more gets FromFit. For example, index 1 gives FromHistorical and index 2 gives
            // FromFit.
            StartRateType = Index > 1 ? StartRateType.FromFit : StartRateType.FromHistorical;
            StartRate_Value = 0;
            StartRate_ChangeBy = 0;
            StartRate_ChangeByPercent = 0;
            // The strings start empty, not null. string.Equals treats null and empty as different,
            // which matters when comparing with segments from the parameterless constructor.
            ReserveType = string.Empty;
            PrimaryPhase = string.Empty;
            EndTimeType = EndTimeType.MonthsFromStart;
            EndTime_Date = DateTime.MinValue;
            EndTime_MonthsFromStart = 120;
            EndRateType = EndRateType.Rate;
            EndRate = 0.1;
            EndRate_Variable = string.Empty;
            // Segment and total reserves both start as user input of 0, with no variable name.
            SegmentReservesType = ReservesType.UserInput;
            SegmentReserves = 0;
            SegmentReservesVariableName = string.Empty;
            TotalReservesType = ReservesType.UserInput;
            TotalReserves = 0;
            TotalReservesVariableName = string.Empty;
            // The decline type and the decline-rate type both start from historical regression,
            // with their user values at 0 and no re-initialisation.
            UserDeclineType = UserDeclineType.HistoricalRegression;
            UserBValue = 0;
            UserReInitialize = false;
            UserDeclineRateType = UserDeclineRateType.HistoricalRegression;
            UserDeclineRate = 0;
            // Each Use flag starts false, with its paired value at 0 or an empty string.
            UseCapacityLimit = false;
            CapacityLimit = 0;
            UseSwitchRate = false;
            SwitchRate = 0;
            UseDaysOff = false;
            DaysOff = 0;
            UseDowntime = false;
            Downtime = 0;
            UseTypeWell = false;
            TypeWellName = string.Empty;
        }
        
        /// <summary>
        /// Copies every property, including RegressionBValue, into an instance made by the
        /// parameterless constructor. Strings are shared references, but strings are immutable, so
        /// the copy is still independent. Every other property is a value type.
        /// </summary>
        public ArpsSegmentDefinition Clone()
        {
            return new ArpsSegmentDefinition()
            {
                Index = this.Index,
                Name = this.Name,
                StartTimeType = this.StartTimeType,
                StartTime_Date = this.StartTime_Date,
                StartTime_MonthsFromEnd = this.StartTime_MonthsFromEnd,
                StartRateType = this.StartRateType,
                StartRate_Value = this.StartRate_Value,
                StartRate_ChangeBy = this.StartRate_ChangeBy,
                StartRate_ChangeByPercent = this.StartRate_ChangeByPercent,
                ReserveType = this.ReserveType,
                PrimaryPhase = this.PrimaryPhase,
                EndTimeType = this.EndTimeType,
                EndTime_Date = this.EndTime_Date,
                EndTime_MonthsFromStart = this.EndTime_MonthsFromStart,
                EndRateType = this.EndRateType,
                EndRate = this.EndRate,
                EndRate_Variable = this.EndRate_Variable,
                SegmentReservesType = this.SegmentReservesType,
                SegmentReserves = this.SegmentReserves,
                SegmentReservesVariableName = this.SegmentReservesVariableName,
                TotalReservesType = this.TotalReservesType,
                TotalReserves = this.TotalReserves,
                TotalReservesVariableName = this.TotalReservesVariableName,
                UserDeclineType = this.UserDeclineType,
                UserBValue = this.UserBValue,
                UserReInitialize = this.UserReInitialize,
                UserDeclineRateType = this.UserDeclineRateType,
                UserDeclineRate = this.UserDeclineRate,
                UseCapacityLimit = this.UseCapacityLimit,
                CapacityLimit = this.CapacityLimit,
                UseSwitchRate = this.UseSwitchRate,
                SwitchRate = this.SwitchRate,
                UseDaysOff = this.UseDaysOff,
                DaysOff = this.DaysOff,
                UseDowntime = this.UseDowntime,
                Downtime = this.Downtime,
                UseTypeWell = this.UseTypeWell,
                TypeWellName = this.TypeWellName,
                RegressionBValue = this.RegressionBValue,
            };
        }

        /// <summary>
        /// Compares the properties in declaration order with &amp;&amp;, stopping at the first
        /// difference. Strings use the ordinal, null-tolerant static string.Equals. Doubles use
        /// double.Equals, so NaN matches NaN.
        /// </summary>
        protected bool Equals(ArpsSegmentDefinition other)
        {
            return Index == other.Index && string.Equals(Name, other.Name) && StartTimeType == other.StartTimeType && StartTime_Date.Equals(other.StartTime_Date) && StartTime_MonthsFromEnd.Equals(other.StartTime_MonthsFromEnd) && StartRateType == other.StartRateType && StartRate_Value.Equals(other.StartRate_Value) && StartRate_ChangeBy.Equals(other.StartRate_ChangeBy) && StartRate_ChangeByPercent.Equals(other.StartRate_ChangeByPercent) && string.Equals(ReserveType, other.ReserveType) && string.Equals(PrimaryPhase, other.PrimaryPhase) && EndTimeType == other.EndTimeType && EndTime_Date.Equals(other.EndTime_Date) && EndTime_MonthsFromStart.Equals(other.EndTime_MonthsFromStart) && EndRateType == other.EndRateType && EndRate.Equals(other.EndRate) && string.Equals(EndRate_Variable, other.EndRate_Variable) && SegmentReservesType == other.SegmentReservesType && SegmentReserves.Equals(other.SegmentReserves) && string.Equals(SegmentReservesVariableName, other.SegmentReservesVariableName) && TotalReservesType == other.TotalReservesType && TotalReserves.Equals(other.TotalReserves) && string.Equals(TotalReservesVariableName, other.TotalReservesVariableName) && UserDeclineType == other.UserDeclineType && UserBValue.Equals(other.UserBValue) && UserReInitialize == other.UserReInitialize && UserDeclineRateType == other.UserDeclineRateType && UserDeclineRate.Equals(other.UserDeclineRate) && UseCapacityLimit == other.UseCapacityLimit && CapacityLimit.Equals(other.CapacityLimit) && UseSwitchRate == other.UseSwitchRate && SwitchRate.Equals(other.SwitchRate) && UseDaysOff == other.UseDaysOff && DaysOff.Equals(other.DaysOff) && UseDowntime == other.UseDowntime && Downtime.Equals(other.Downtime) && UseTypeWell == other.UseTypeWell && string.Equals(TypeWellName, other.TypeWellName);
        }

        /// <summary>
        /// The exact GetType test keeps derived types unequal to this class and guarantees that the
        /// cast below succeeds.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != this.GetType()) return false;
            return Equals((ArpsSegmentDefinition) obj);
        }

        /// <summary>
        /// Hashes the same properties Equals compares, using the multiply-by-397-then-XOR fold,
        /// with 0 for null strings. For index 3, the long hash starts at 3, and the next step gives
        /// 3 * 397 = 1191 before the Name hash is XORed in. unchecked lets this wrap on overflow.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                var hashCode = Index.GetHashCode();
                hashCode = (hashCode * 397)   ^ (Name != null ? Name.GetHashCode() : 0);
                hashCode = (hashCode * 397)   ^ (int)StartTimeType;
                hashCode = (hashCode * 397)   ^ StartTime_Date.GetHashCode();
                hashCode = (hashCode * 397)   ^ StartTime_MonthsFromEnd.GetHashCode();
                hashCode = (hashCode * 397)   ^ (int)StartRateType;
                hashCode = (hashCode * 397)   ^ StartRate_Value.GetHashCode();
                hashCode = (hashCode * 397)   ^ StartRate_ChangeBy.GetHashCode();
                hashCode = (hashCode * 397)   ^ StartRate_ChangeByPercent.GetHashCode();
                hashCode = (hashCode * 397)   ^ (ReserveType != null ? ReserveType.GetHashCode() : 0);
                hashCode = (hashCode * 397)   ^ (PrimaryPhase != null ? PrimaryPhase.GetHashCode() : 0);
                hashCode = (hashCode * 397)   ^ (int)EndTimeType;
                hashCode = (hashCode * 397)   ^ EndTime_Date.GetHashCode();
                hashCode = (hashCode * 397)   ^ EndTime_MonthsFromStart.GetHashCode();
                hashCode = (hashCode * 397)   ^ (int)EndRateType;
                hashCode = (hashCode * 397)   ^ EndRate.GetHashCode();
                hashCode = (hashCode * 397)   ^ (EndRate_Variable != null ? EndRate_Variable.GetHashCode() : 0);
                hashCode = (hashCode * 397)   ^ (int)SegmentReservesType;
                hashCode = (hashCode * 397)   ^ SegmentReserves.GetHashCode();
                hashCode = (hashCode * 397)   ^ (SegmentReservesVariableName != null ? SegmentReservesVariableName.GetHashCode() : 0);
                hashCode = (hashCode * 397)   ^ (int)TotalReservesType;
                hashCode = (hashCode * 397)   ^ TotalReserves.GetHashCode();
                hashCode = (hashCode * 397)   ^ (TotalReservesVariableName != null ? TotalReservesVariableName.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (int)UserDeclineType;
                hashCode = (hashCode * 397)   ^ UserBValue.GetHashCode();
                hashCode = (hashCode * 397)   ^ UserReInitialize.GetHashCode();
                hashCode = (hashCode * 397)   ^ (int)UserDeclineRateType;
                hashCode = (hashCode * 397)   ^ UserDeclineRate.GetHashCode();
                hashCode = (hashCode * 397)   ^ UseCapacityLimit.GetHashCode();
                hashCode = (hashCode * 397)   ^ CapacityLimit.GetHashCode();
                hashCode = (hashCode * 397)   ^ UseSwitchRate.GetHashCode();
                hashCode = (hashCode * 397)   ^ SwitchRate.GetHashCode();
                hashCode = (hashCode * 397)   ^ UseDaysOff.GetHashCode();
                hashCode = (hashCode * 397)   ^ DaysOff.GetHashCode();
                hashCode = (hashCode * 397)   ^ UseDowntime.GetHashCode();
                hashCode = (hashCode * 397)   ^ Downtime.GetHashCode();
                hashCode = (hashCode * 397)   ^ UseTypeWell.GetHashCode();
                hashCode = (hashCode * 397)   ^ (TypeWellName != null ? TypeWellName.GetHashCode() : 0);
                return hashCode;
            }
        }

        /// <summary>
        /// Static object.Equals gives true for two nulls and false for one null, and otherwise
        /// calls the Equals override.
        /// </summary>
        public static bool operator ==(ArpsSegmentDefinition left, ArpsSegmentDefinition right)
        {
            return Equals(left, right);
        }

        public static bool operator !=(ArpsSegmentDefinition left, ArpsSegmentDefinition right)
        {
            return !Equals(left, right);
        }
    }
}
