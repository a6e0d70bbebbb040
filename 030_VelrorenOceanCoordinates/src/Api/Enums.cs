using System;

namespace Velroren.Ocean.Coordinates
{
    /// <summary>
    /// Unit conversions around an operation. From (Pre, FromSI): the input is in SI units (radians,
    /// metres) and is converted to the source system's units first. To (ToSI): the output is
    /// converted from the target system's units to SI units. None: both ends stay in the systems' units.
    /// </summary>
    [Flags]
    public enum PrePostUnitConversions
    {
        None = 0,
        Default = None,
        From = 1,
        Pre = From,
        FromSI = From,
        To = 2,
        ToSI = To,
        PostAndPre = From | To,
        FromSIToSI = PostAndPre
    }

    /// <summary>How an object is made when an equal one exists.</summary>
    public enum CreationOptions
    {
        None,
        Strict,
        RecreateCoordinateOperations
    }

    /// <summary>How the transforms of a compound transform are used together.</summary>
    public enum ConflationPolicy
    {
        Concatenate,
        ConcatenateLeftToRight,
        Fallback,
        Location,
        Locstacked,
        CascadeUseFirstApplicable,
        CascadeUseLargestArea,
        CascadeUseMinimumNumber
    }

    /// <summary>The units of a reference point.</summary>
    public enum ReferencePointUnit
    {
        Native,
        SurfaceUnit,
        ReferenceCoordinateSystemSurface
    }

    /// <summary>Projection engine versions whose definitions can be swapped.</summary>
    public enum PeVersion
    {
        PE_9_3_0,
        PE_9_3_1,
        PE_10_0_0,
        PE_10_1_0,
        PE_10_2_1,
        PE_10_3_1,
        V30 = PE_9_3_0,
        PeVersion_9_3_1 = PE_9_3_1,
        V31 = PE_10_3_1
    }

    /// <summary>Unit symbols the coordinate engines ask the unit catalog for.</summary>
    public static class SymbolicUnitName
    {
        public const string Radian = "rad";
    }
}
