/*
 * Selects one section of a well string by its geometry. The casing helpers apply only to strings
 * that are not valid tubing and can exclude one section, matched by DurableId. The tubing helpers
 * apply only to valid tubing and split sections into tail pipe and non-tail-pipe sets. Each
 * returns null when the string is the wrong kind or no section qualifies.
 */
namespace Velroren.Production.Engineering.Common.Extension
{
    using System.Linq;

    using Model.StandardDomain;

    public static class WellStringsExtension
    {
        public static TubingSection GetInnerMostCasingSection(this WellString wellString, TubingSection me = null)
        {
            if (wellString.IsValidTubing)
            {
                return null;
            }

            var casingSection = (TubingSection)null;
            var minInnerDiameter = double.MaxValue;
            var casingSections = me != null ? wellString.GetSections().Where(x => x.DurableId != me.DurableId) : wellString.GetSections();

            foreach (var section in casingSections)
            {
                // Strict less-than keeps the first section on ties, and NaN diameters are skipped.
                // For example, diameters 8.5, NaN, 6.2, 6.2 yield the first 6.2 section.
                if (!double.IsNaN(section.InnerDiameter) && section.InnerDiameter < minInnerDiameter)
                {
                    minInnerDiameter = section.InnerDiameter;
                    casingSection = section;
                }
            }

            return casingSection;
        }

        public static TubingSection GetCasingSectionWithDeepestBottomDepth(this WellString wellString, TubingSection me = null)
        {
            if (wellString.IsValidTubing)
            {
                return null;
            }

            var casingSections = me != null ? wellString.GetSections().Where(x => x.DurableId != me.DurableId) : wellString.GetSections();

            if(casingSections.Count() == 0)
            {
                return null;
            }

            // Bottom depth is top measured depth plus length. The sections are searched again so
            // the first one at that depth wins: tops 0 and 500 with lengths 1200 and 700 both end
            // at 1200, and the first is returned.
            var maxDepth = casingSections.Max(x => x.TopMeasuredDepth + x.Length);
            var maxDepthCasingSection = casingSections.FirstOrDefault(x => (x.TopMeasuredDepth + x.Length) == maxDepth);

            return maxDepthCasingSection;
        }

        public static TubingSection GetLowestTubingSection(this WellString wellString)
        {
            if (!wellString.IsValidTubing)
            {
                return null;
            }

            TubingSection lowestTubingSection = null;
            // Starting from the wellhead depth means a section must end strictly below the
            // wellhead to count, and sections with a NaN top or length are ignored. For example,
            // wellhead 0 with sections 0+1000 and 1000+500 returns the second, which ends at 1500.
            var greatestDepth = wellString.Borehole.WellHead.WellheadDepth;

            var tubingSections = wellString.GetSections().Where(t => !t.IsTailPipe);

            foreach (var tubingSection in tubingSections)
            {
                if (!double.IsNaN(tubingSection.TopMeasuredDepth) && !double.IsNaN(tubingSection.Length))
                {
                    if (tubingSection.TopMeasuredDepth + tubingSection.Length > greatestDepth)
                    {
                        greatestDepth = tubingSection.TopMeasuredDepth + tubingSection.Length;
                        lowestTubingSection = tubingSection;
                    }
                }
            }

            return lowestTubingSection;
        }
        public static TubingSection GetLowestTailTubingSection(this WellString wellString)
        {
            if (!wellString.IsValidTubing)
            {
                return null;
            }

            TubingSection lowestTubingSection = null;
            var greatestDepth = wellString.Borehole.WellHead.WellheadDepth;

            var tubingSections = wellString.GetSections().Where(t => t.IsTailPipe);

            foreach (var tubingSection in tubingSections)
            {
                if (!double.IsNaN(tubingSection.TopMeasuredDepth) && !double.IsNaN(tubingSection.Length))
                {
                    if (tubingSection.TopMeasuredDepth + tubingSection.Length > greatestDepth)
                    {
                        greatestDepth = tubingSection.TopMeasuredDepth + tubingSection.Length;
                        lowestTubingSection = tubingSection;
                    }
                }
            }

            return lowestTubingSection;
        }
    }
}
