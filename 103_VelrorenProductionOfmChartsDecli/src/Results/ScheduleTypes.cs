// Written for this build: the first commit's schedule, summary and parameter rows use these enums
// but no part holds them. Their members are the ones the callers name.
using System;

namespace Velroren.Production.Ofm.Charts.DeclineCurves.Results
{
    /// <summary>What a row of the schedule shows.</summary>
    public enum ParameterType
    {
        Parameter,
        Schedule,
        Template,
        Variable,
        Curve
    }

    /// <summary>Which segment of a forecast a row takes its value from.</summary>
    public enum SchedulePosition
    {
        Historical,
        First,
        Last,
        Add
    }

    /// <summary>The forecast methods a row applies to (none: every method).</summary>
    [Flags]
    public enum ScheduleOptions
    {
        None = 0,
        Arps = 1,
        Duong = 2,
        Sepd = 4,
        Powerlaw = 8,
        Ratio = 16
    }
}
