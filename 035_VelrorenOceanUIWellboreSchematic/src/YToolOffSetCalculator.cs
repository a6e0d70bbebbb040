namespace Velroren.Ocean.UI.WellboreSchematic
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;

    /// <summary>
    /// YTool offset calculator.
    /// </summary>
    [Obsolete("Not recommended to use")]
	public class YtoolOffSetCalculator : OffSetCalculator
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="YtoolOffSetCalculator"/> class.
        /// </summary>
        /// <param name="wellbore">The wellbore.</param>
        public YtoolOffSetCalculator(Wellbore wellbore)
            : base(wellbore)
        {
        }

        /// <summary>
        /// Gets a value indicating whether [wellbore has y tools].
        /// </summary>
        /// <value><c>true</c> if [wellbore has y tools]; otherwise, <c>false</c>.</value>
        private bool HasYTools
        {
            get
            {
                return this.GetItemsOfType<YTool>().Any();
            }
        }

        /// <summary>
        /// Determines whether this instance can calculate.
        /// </summary>
        /// <returns>
        ///   <c>true</c> if this instance can calculate; otherwise, <c>false</c>.
        /// </returns>
        public override bool CanCalculate()
        {
            return this.HasYTools;
        }

        /// <summary>
        /// Does the specific calculation.
        /// </summary>
        protected override void DoCalculate()
        {
            this.AlignStringsAboveYTool(this.GetItemsOfType<YTool>());
        }

        /// <summary>
        /// Alignment of the tubular strings above the y tool
        /// </summary>
        /// <param name="ytools">The ytools.</param>
        private void AlignStringsAboveYTool(IEnumerable<YTool> ytools)
        {
            foreach (var ytool in ytools)
            {
                // Strings whose offsets were set by the user are left untouched.
                if (ytool.TubularString != null && !ytool.TubularString.HasUserSetOffsets)
                {
                    this.AlignYToolLongString(ytool);
                }
            }
        }

        /// <summary>
        /// aligning the y long string - connected to the y tool
        /// </summary>
        /// <param name="ytool">The ytool.</param>
        private void AlignYToolLongString(YTool ytool)
        {
            // Offsets are added only once, to a string that has none yet.
            if (ytool.TubularString == null || ytool.TubularString.Offsets.Count != 0)
            {
                return;
            }

            // ytool.TubularString.Offsets.Count == 0 - when no offsets added on this tubular string
            double offSetApplied = this.GetToolOffset<YTool>(ytool, ytool.TubularString);
            // The tool offset is applied negated, which shifts the string the opposite way.
            ytool.TubularString.AddOffsetEntries(-offSetApplied);

            // set the value of TubularString thread size to that of the y tool
            SetThreadSizeOfItemAboveYTool(ytool);
        }

        /// <summary>
        /// Sets the first item's thread size above the y tool to the y tool's thread size .
        /// </summary>
        /// <param name="ytool">The ytool.</param>
        private static void SetThreadSizeOfItemAboveYTool(YTool ytool)
        {
            TubularString tubularString = ytool.TubularString;
            double topThreadSize = ytool.TopThreadSize;
            double topDepth = ytool.TopDepth;

            // get the item above y tool except packer, tubinghanger
            var itemAbove = tubularString.TubularItems.Where(titem => titem.TubularItemType != TubularItemType.Packer && !(titem is TubingHanger) && titem.TopDepth < topDepth).FirstOrDefault();
            if (itemAbove != null)
            {
                itemAbove.SnapToBottomThreadSize(topThreadSize);
            }
        }
    }

}
