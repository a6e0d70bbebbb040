/*
 * Holds the sample times and identity that every typed result shares, and derives the overall span
 * and the per-sample periods from those times and a period length. A derived type supplies the
 * values through ValuesAsObjects and TypeCode. ConvertTo and ConvertResultArray use that untyped
 * view to build a Result<T> of another element type over the same sample-time list. The workspace
 * is looked up by its id on each access. DisplayUnitsWithMultiplierName joins the variable's unit
 * settings with an optional override multiplier to form a label.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Velroren.Production.Ofm.Api
{
    [DataContract]
    public abstract class Result : ITimePeriod
    {
        #region Data members

        /// <summary>
        /// Only the members marked DataMember, in Orders 0 to 3, take part in data-contract
        /// serialization; the override multiplier reference below has no such mark.
        /// </summary>
        [DataMember(Order = 0)]
        internal ushort _workspaceId;

        [DataMember(Order = 1)]
        internal Internals.WorkspaceItemReference<Entity> _entityReference;

        [DataMember(Order = 2)]
        internal Internals.WorkspaceItemReference<Variable> _variableReference;

        [DataMember(Order = 3)]
        protected IList<DateTime> sampleTimeData;

        internal Internals.WorkspaceItemNameReference<Multiplier> OverrideOutputMultiplierReference;

        #endregion

        protected Result() { }

        internal Result(ushort workspaceId, ResultTimePeriodLength periodLength, Entity entity, Variable variable, IList<DateTime> sampleTimes)
        {
            _workspaceId = workspaceId;
            PeriodLength = periodLength;
            _entityReference.Reference = entity;
            Variable = variable;

            // The entity reference is assigned even when the entity is null, but the variable
            // reference is assigned only for a non-null variable; the Variable property is set
            // either way.
            if (variable != null)
            {
                _variableReference.Reference = variable;
            }

            // The caller's list is kept itself, not copied, so Count, Begin, End and SampleTimes
            // all read that same list.
            sampleTimeData = sampleTimes;

        }

        public Entity Entity
        {
            get { return _entityReference.Reference; }
        }

        public Variable Variable { get; private set; }

        public ResultTimePeriodLength PeriodLength { get; private set; }

        public virtual int Count { get { return sampleTimeData.Count; } }
        public virtual DateTime Begin
        {
            get
            {
                if (sampleTimeData.Count > 0)
                {
                    // Begin is the start of the whole period that holds the first sample, not the
                    // sample time itself; End likewise uses the end of the last sample's period.
                    // An empty result reports DateTime.MinValue for both.
                    var timePeriod = new ResultTimePeriod(sampleTimeData[0], PeriodLength);
                    return timePeriod.Begin;
                }
                else
                {
                    return DateTime.MinValue;
                }
            }
        }

        public virtual DateTime End
        {
            get
            {
                if (sampleTimeData.Count > 0)
                {
                    var timePeriod = new ResultTimePeriod(sampleTimeData[sampleTimeData.Count - 1], PeriodLength);
                    return timePeriod.End;
                }
                else
                {
                    return DateTime.MinValue;
                }
            }
        }

        /// <summary>
        /// Built lazily, so each enumeration makes a fresh ResultTimePeriod for each sample, in
        /// list order.
        /// </summary>
        public virtual IEnumerable<ResultTimePeriod> TimePeriods => sampleTimeData.Select(dt => new ResultTimePeriod(dt, PeriodLength));

        public Multiplier OverrideOutputMultiplier
        {
            get { return OverrideOutputMultiplierReference.Reference; }
        }

        public virtual IList<DateTime> SampleTimes { get { return sampleTimeData; } }

        public virtual DateTime GetSampleTimeAt(int index) { return sampleTimeData[index]; }

        public virtual Result<T> ConvertTo<T>()
        {
            // A result whose element type is already T is returned itself; otherwise the new
            // result shares this sample-time list and gets a converted value array of the same
            // length.
            return this as Result<T> ?? new Result<T>(_workspaceId, PeriodLength, Entity, Variable, sampleTimeData, ConvertResultArray<T>(this));
        }

        public Workspace Workspace
        {
            // Only the workspace id is stored, so each read resolves the workspace through the
            // platform lookup.
            get { return WorkspaceItem.Platform.ItemAccess.GetWorkspaceById(_workspaceId); }
        }

        #region Result conversion utilities

        /// <summary>
        /// The output always has Count slots. A value that fails to convert leaves default(T) in
        /// its own slot, so every value stays aligned with its sample time.
        /// </summary>
        internal static T[] ConvertResultArray<T>(Result source)
        {
            var result = new T[source.Count];

            if (source.Count == 0)
            {
                return result;
            }

            // This is decided once, from the first value. Doubles read as DateTime go through
            // DateUtilities.OfmDateToDateTime; any other pairing, such as double to string, goes
            // straight to Convert.ChangeType.
            var isDateType = Type.GetTypeCode(source.ValuesAsObjects.First().GetType()) == System.TypeCode.Double &&
                             typeof (T) == typeof (DateTime);

            var index = 0;

            foreach (var value in source.ValuesAsObjects)
            {
                try
                {
                    if (isDateType)
                    {
                        var convertedValue = DateUtilities.OfmDateToDateTime((double) value);
                        result[index] = (T) Convert.ChangeType(convertedValue, typeof (T));
                    }
                    else
                    {
                        result[index] = (T) Convert.ChangeType(value, typeof (T));
                    }
                }
                catch
                {
                }

                index++;
            }

            return result;
        }

        public static ResultValueTypeCode ResultValueTypeCodeForType(Type t)
        {
            // Only Double, String and DateTime map; a type such as int, whose code is Int32,
            // throws ArgumentOutOfRangeException.
            switch (Type.GetTypeCode(t))
            {
                case System.TypeCode.Double:
                    return ResultValueTypeCode.Double;
                case System.TypeCode.String:
                    return ResultValueTypeCode.String;
                case System.TypeCode.DateTime:
                    return ResultValueTypeCode.Date;
                default:
                    throw new ArgumentOutOfRangeException("t");
            }
        }

        #endregion

        public abstract ResultValueTypeCode TypeCode { get; }
        public abstract IEnumerable<object> ValuesAsObjects { get; }

        public string DisplayUnitsWithMultiplierName
        {
            get
            {
                // Without an override, the variable's stored label is used as is, or an empty
                // string when there is no variable.
                if (OverrideOutputMultiplier == null)
                {
                    return Variable?.DisplayUnitsWithMultiplierName ?? string.Empty;
                }

                // The workspace's current system uses the unit's DisplayName, English uses
                // EnglishName, and metric uses MetricName. A missing unit adds nothing.
                var unitsString = Variable?.Unit == null
                    ? string.Empty
                    : Variable.DisplayUnitSystem == UnitSystem.Current
                        ? Variable.Unit.DisplayName
                        : Variable.DisplayUnitSystem == UnitSystem.English
                            ? Variable.Unit.EnglishName
                            : Variable.Unit.MetricName;

                var multiplierString = OverrideOutputMultiplier == null
                    ? Variable.OutputMultiplier.DisplayName
                    : OverrideOutputMultiplier.DisplayName;

                // A multiplier shown as "1" adds nothing, so the label is then the unit name
                // alone.
                if (multiplierString == "1")
                {
                    multiplierString = string.Empty;
                }

                return multiplierString + unitsString;
            }
        }

    }
}
