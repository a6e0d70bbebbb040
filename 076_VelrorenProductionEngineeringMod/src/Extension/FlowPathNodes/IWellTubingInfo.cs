using System;
using System.Collections.Generic;
using JetBrains.Annotations;

namespace Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes
{
    /// <summary>
    /// Depth ranges marked CanBeNull hold null when the string they describe is absent, so check
    /// for null before using them.
    /// </summary>
    public interface IWellTubingInfo : ICloneable
    {
        #region Properties

        /// <summary>
        /// Gets a value indicating whether has tail pipe.
        /// </summary>
        bool HasTailPipe { get; }
        /// <summary>
        /// Gets a value indicating whether is dual string.
        /// </summary>
        bool IsDualString { get; }
        /// <summary>
        /// Gets a value indicating whether is concentric string.
        /// </summary>
        bool IsConcentricString { get; }
        /// <summary>
        /// Gets a value indicating whether is dual or concentric.
        /// </summary>
        bool IsDualOrConcentric { get; }
        /// <summary>
        /// Gets a value indicating whether is single string.
        /// </summary>
        bool IsSingleString { get; }
        /// <summary>
        /// Gets a value indicating whether inner is longer.
        /// </summary>
        bool InnerIsLongerThanOuter { get; }
        /// <summary>
        /// Gets a value indicating whether inner is shorter.
        /// </summary>
        bool InnerIsShorterThanOuter { get; }
        /// <summary>
        /// Gets the end depth of the first tubing, in meters.
        /// </summary>
        double TopFirstTubing { get; }
        /// <summary>
        /// Gets the end depth of the second tubing, in meters.
        /// </summary>
        double TopSecondTubing { get; }
        /// <summary>
        /// Gets the end depth of the shorter tubing, in meters.
        /// </summary>
        double BottomShorterTubing { get; }
        /// <summary>
        /// Gets the end depth of the longer tubing, in meters.
        /// </summary>
        double BottomLongerTubing { get; }

        /// <summary>
        /// Gets the end depth of the tubing, in meters.
        /// </summary>
        double BottomFirstTubing { get; }

        /// <summary>
        /// Gets the end depth of the tubing, in meters.
        /// </summary>
        double BottomSecondTubing { get; }
        /// <summary>
        /// Gets the end depth of the inner tubing, in meters.
        /// </summary>
        /// <value>
        /// <para>The end depth of the inner tubing, relative to the wellhead and in meters.</para>
        /// </value>
        double TopInnerTubing { get; }
        /// <summary>
        /// Gets the end depth of the outer tubing, in meters.
        /// </summary>
        /// <value>
        /// <para>The end depth of the outer tubing, relative to the wellhead and in meters.</para>
        /// </value>
        double TopOuterTubing { get; }
        /// <summary>
        /// Gets the end depth of the inner tubing, in meters.
        /// </summary>
        /// <value>
        /// <para>The end depth of the inner tubing, relative to the wellhead and in meters.</para>
        /// </value>
        double BottomInnerTubing { get; }
        /// <summary>
        /// Gets the end depth of the outer tubing, in meters.
        /// </summary>
        /// <value>
        /// <para>The end depth of the outer tubing, relative to the wellhead and in meters.</para>
        /// </value>
        double BottomOuterTubing { get; }
        /// <summary>
        /// Gets the top depth of the casing, in meters.
        /// </summary>
        double TopCasing { get; }
        /// <summary>
        /// Gets the bottom depth of the casing, in meters.
        /// </summary>
        double BottomCasing { get; }
        /// <summary>
        /// Gets the casing.
        /// </summary>
        WellString Casing { get; }
        /// <summary>
        /// Gets the first tubing.
        /// </summary>
        WellString FirstTubing { get; }

        /// <summary>
        /// Gets the second tubing.
        /// </summary>
        WellString SecondTubing { get; }

        /// <summary>
        /// Gets the inner tubing.
        /// </summary>
        WellString InnerTubing { get; }
        /// <summary>
        /// Gets the outer tubing.
        /// </summary>
        WellString OuterTubing { get; }
        /// <summary>
        /// Gets the shorter tubing.
        /// </summary>
        WellString ShorterTubing { get; }
        /// <summary>
        /// Gets the longer tubing.
        /// </summary>
        WellString LongerTubing { get; }
        /// <summary>
        /// Gets the first tail pipe.
        /// </summary>
        TubingSection FirstTailPipe { get; }
        /// <summary>
        /// Gets the flow path perf info.
        /// </summary>
        FlowPathPerforationHelper FlowPathPerforationHelper { get; }
        /// <summary>
        /// Gets the well.
        /// </summary>
        /// <remarks>
        /// <para>Used to calculate the bounding regions and get the equipment based on location, as well as to get actual wellbore radius at a particular location.</para>
        /// </remarks>
        WellHead Well { get; }

        /// <summary>
        /// Gets the tail pipe range.
        /// </summary>
        [CanBeNull]
        DoubleRange TailPipeRange { get; }

        /// <summary>
        /// Gets the short long range.
        /// </summary>
        [CanBeNull]
        DoubleRange ShortLongRange { get; }

        /// <summary>
        /// Gets the first tubing range.
        /// </summary>
        [CanBeNull]
        DoubleRange FirstTubingRange { get; }

        /// <summary>
        /// Gets the inner tubing range.
        /// </summary>
        [CanBeNull]
        DoubleRange InnerTubingRange { get; }

        /// <summary>
        /// Gets the outer tubing range.
        /// </summary>
        [CanBeNull]
        DoubleRange OuterTubingRange { get; }

        /// <summary>
        /// Gets the second tubing range.
        /// </summary>
        [CanBeNull]
        DoubleRange SecondTubingRange { get; }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Tests a depth against ShortLongRange; that range can be null.
        /// </summary>
        bool IsWithinLongAndShort(double depth);

        /// <summary>
        /// Tests a depth against FirstTubingRange; that range can be null.
        /// </summary>
        bool IsWithinFirstTubing(double depth);

        /// <summary>
        /// Tests a depth against SecondTubingRange; that range can be null.
        /// </summary>
        bool IsWithinSecondTubing(double depth);

        #endregion Methods

        /// <summary>
        /// These are the packers that are active in the tubing layout.
        /// </summary>
        IEnumerable<Packer> ActivePackers { get; }

        /// <summary>
        /// These are the equipment items that carry flow along the shorter string.
        /// </summary>
        IEnumerable<Equipment> ShorterFlowingUnits { get; }

        IEnumerable<Equipment> LongerFlowingUnits { get; }
    }
}
