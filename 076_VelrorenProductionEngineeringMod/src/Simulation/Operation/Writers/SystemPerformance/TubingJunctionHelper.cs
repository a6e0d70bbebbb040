/*
 * Builds and recognises the node labels used by system-performance branches: well-prefixed names,
 * upstream and downstream flow control valve junctions, the Esp separator node and the bottom
 * tubing junctions of single, concentric and dual tubing. In network simulations labels carry the
 * well head name plus an underscore. GetNamePlusWellName adds that prefix, and
 * GetNameMinusWellName strips it before comparisons with the fixed names. Outside network
 * simulations both return names unchanged. The bottom junction checks compare the stripped name
 * with the Key-backed names held in TubingJunctionNames.
 */
using System;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Branches;
using System.Linq;
using Velroren.Production.Engineering.Model.StandardDomain.Helpers;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;


namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance
{
    using Branch = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Branches.Branch;
    static class TubingJunctionHelper
    {
        private const string UsPrefix = "us";
        private const string DsPrefix = "ds";
        public const string TailTopName = "TPipeTop";
        public const string TailBottomName = "TPipeBottom";
        private const string FlowingPostfix = "Flowing";
        public const string TubingJunctionName = "TubingBottom";
        public const string EspInvalidBranchName = "EspInvalidBranchName";
        private const string TubBottomL = "TubBottom";
        private const string TubBottomS = "TubBottom";

        /// <summary>
        /// The Key-backed series names below identify bottom tubing junctions by tubing layout, and
        /// TubingJunctionNames gathers all five for membership tests.
        /// </summary>
        private static string TubingJunctionSeries
        {
            get { return Key.TubingBottom; }
        }

        private static string TubingJunctionInnerSeries
        {
            get { return Key.Bottom_Inner; }
        }

        private static string TubingJunctionOuterSeries
        {
            get { return Key.Bottom_Outer; }
        }

        private static string TubingJunctionDualShort
        {
            get { return Key.Bottom_Short; }
        }

        private static string TubingJunctionDualLong
        {
            get { return Key.Bottom_Long; }
        }

        /// <summary>
        /// Prefixes a perforation name with "C_" and adds no well prefix, so "Perf1" gives
        /// "C_Perf1".
        /// </summary>
        public static string CompletionJunctionName(string perfName)
        {
            return @"C_" + perfName;
        }

        public static string GetWellNameWithUnderscore(string wellName)
        {
            return wellName + @"_";
        }

        /// <summary>
        /// Gets the name without well name, used to check if the given node name is a special name we care such as the TubingJunction etc.
        /// </summary>
        public static string GetNameMinusWellName(this SpBranches branches, string name)
        {
            if (!(branches.DataProvider.IsNetworkSimulation))
            {
                return name;
            }

            // Hands the prefix "{well head name}_" to StringHelper.RemoveFirstAtStart; for a well
            // named W1 the prefix passed is "W1_".
            return StringHelper.RemoveFirstAtStart(name, GetWellNameWithUnderscore(branches.WellHead.Name));
        }

        /// <summary>
        /// Gets the name plus well name, always return the well name with "_" prefix.
        /// </summary>
        public static string GetNamePlusWellName(this SpBranches branches, string name)
        {
            //surface equip have already the well name
            if (name.StartsWith(branches.WellHead.Name) || branches.IsSurfaceEquipment(name))
            {
                return name;
            }

            if (!(branches.DataProvider.IsNetworkSimulation))
            {
                return name;
            }

            // A name that already begins with the well head name, even without the underscore, or
            // that IsSurfaceEquipment recognises, is returned unchanged before the network check
            // runs. Otherwise, in a network simulation, well W1 and "TubingBottom" give
            // "W1_TubingBottom".
            return GetWellNameWithUnderscore(branches.WellHead.Name) + name;
        }

        /// <summary>
        /// Well-prefixes the valve name first, then appends "_us" or "_ds", defaulting to upstream;
        /// in a network simulation of well W1, "Fcv1" becomes "W1_Fcv1_us".
        /// </summary>
        public static string FcvJunctionName(this SpBranches branches, string fcvName, bool upStream = true)
        {
            fcvName = GetNamePlusWellName(branches, fcvName);
            return upStream ? fcvName + @"_us" : fcvName + @"_ds";
        }

        /// <summary>The label of a branch type: its name.</summary>
        public static string ToLabel(this SysPerformanceBranchTypes type)
        {
            return type.ToString();
        }

        /// <summary>
        /// These test the literal "_ds" and "_us" endings that FcvJunctionName appends, whereas
        /// OppositeFcvJunctionName tests the Key suffix constants.
        /// </summary>
        public static bool IsDownstreamName(string name)
        {
            return name.EndsWith(@"_ds");
        }

        public static bool IsUpstreamName(string name)
        {
            return name.EndsWith(@"_us");
        }

        public static bool IsEspSeparatorNode(this SpBranches branches, string name)
        {
            name = GetNameMinusWellName(branches, name);
            return name == Key.EspSeparatorNode;
        }

        public static string GetEspSeparatorLabel(this SpBranches branches)
        {
            string espLabel = GetNamePlusWellName(branches, Key.EspSeparatorNode);
            return espLabel;
        }

        /// <summary>
        /// Swaps only the final suffix, turning Key.DsJunctionSufix into Key.UsJunctionSufix or the
        /// reverse. The ds ending is tested first, and a name ending in neither throws
        /// ArgumentException.
        /// </summary>
        public static string OppositeFcvJunctionName(this string fcvName)
        {
            if (fcvName.EndsWith(Key.DsJunctionSufix))
            {
                int suffixIdx = fcvName.LastIndexOf(Key.DsJunctionSufix, StringComparison.InvariantCulture);
                return fcvName.Substring(0, suffixIdx) + Key.UsJunctionSufix;
            }

            if (fcvName.EndsWith(Key.UsJunctionSufix))
            {
                int suffixIdx = fcvName.LastIndexOf(Key.UsJunctionSufix, StringComparison.InvariantCulture);
                return fcvName.Substring(0, suffixIdx) + Key.DsJunctionSufix;
            }
            throw new ArgumentException(@"Invalid FCV name:" + fcvName);
        }

        /// <summary>
        /// Returns the bottom tubing junction name of the given well string, depending on the tubing configuration of its borehole.
        /// </summary>
        public static string GetTubingJunctionName(this SpBranches branches, WellString ws)
        {
            // A casing string maps to the generic TubingJunctionName whatever the borehole layout,
            // and so does single string. Concentric tubing maps Tubing to the inner name and any
            // other section type to the outer one. Dual string maps Tubing to the long name and
            // any other type to the short one, and any other layout throws.
            if (ws.TubingSectionsType == TubingSectionsType.Casing)
            {
                return GetNamePlusWellName(branches, TubingJunctionName);
            }

            switch (ws.Borehole.TubingConfig)
            {
                case TubingConfigType.SingleString:
                    return GetNamePlusWellName(branches, TubingJunctionName);
                case TubingConfigType.ConcentricTubing:
                    return GetNamePlusWellName(branches, ws.TubingSectionsType == TubingSectionsType.Tubing ? TubingJunctionInnerSeries : TubingJunctionOuterSeries);
                case TubingConfigType.DualString:
                    return GetNamePlusWellName(branches, ws.TubingSectionsType == TubingSectionsType.Tubing ? TubingJunctionDualLong : TubingJunctionDualShort);
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Strips the well prefix from both ends through the branch's own SpBranches, so one end
        /// matching any of the five bottom junction names is enough.
        /// </summary>
        public static bool BranchHasBottomTubingJunction(Branch branch)
        {
            string from = GetNameMinusWellName(branch.Branches, branch.FromLabel);
            string to = GetNameMinusWellName(branch.Branches, branch.ToLabel);
            return TubingJunctionNames.Contains(from) || TubingJunctionNames.Contains(to);
        }

        public static bool IsBottomTubingJunction(this SpBranches branches, string name)
        {
            name = GetNameMinusWellName(branches, name);
            return TubingJunctionNames.Contains(name);
        }

        /// <summary>
        /// These four each compare with a single layout name, unlike IsBottomTubingJunction, which
        /// accepts any of the five.
        /// </summary>
        public static bool IsShortBottomTubingJunction(this SpBranches branches, string name)
        {
            name = GetNameMinusWellName(branches, name);
            return name.Equals(TubingJunctionDualShort);
        }
        public static bool IsLongBottomTubingJunction(this SpBranches branches, string name)
        {
            name = GetNameMinusWellName(branches, name);
            return name.Equals(TubingJunctionDualLong);
        }
        public static bool IsInnerBottomTubingJunction(this SpBranches branches, string name)
        {
            name = GetNameMinusWellName(branches, name);
            return name.Equals(TubingJunctionInnerSeries);
        }
        public static bool IsOuterBottomTubingJunction(this SpBranches branches, string name)
        {
            name = GetNameMinusWellName(branches, name);
            return name.Equals(TubingJunctionOuterSeries);
        }

        /// <summary>
        /// Label and tubing-only total length come from the borehole's secondary tubing string,
        /// while the junction is attached to the passed parentString with a null first argument.
        /// CreateMainBottomJunctionNode does the same with the main tubing string.
        /// </summary>
        public static TubingJunction CreateSecondaryBottomJunctionNode(this SpBranches branches, WellString parentString)
        {
            var borehole = parentString.Borehole;
            var secondaryWs = borehole.SecondaryTubingWellString;
            var junctionLabel = GetTubingJunctionName(branches, secondaryWs);
            var length = secondaryWs.CalcTotalLengthTubingOnly();
            return new TubingJunction(null, length, junctionLabel, parentString, branches);
        }

        public static TubingJunction CreateMainBottomJunctionNode(this SpBranches branches, WellString parentString)
        {
            var borehole = parentString.Borehole;
            var mainWs = borehole.TubingWellString;
            var junctionLabel = GetTubingJunctionName(branches, mainWs);
            var length = mainWs.CalcTotalLengthTubingOnly();
            return new TubingJunction(null, length, junctionLabel, parentString, branches);
        }

        /// <summary>
        /// Membership list for IsBottomTubingJunction and BranchHasBottomTubingJunction. Array
        /// Contains compares strings exactly and case-sensitively, against names already stripped
        /// of the well prefix.
        /// </summary>
        private static readonly string[] TubingJunctionNames = { TubingJunctionSeries, TubingJunctionDualLong, TubingJunctionDualShort, TubingJunctionOuterSeries, TubingJunctionInnerSeries };
    }
}
