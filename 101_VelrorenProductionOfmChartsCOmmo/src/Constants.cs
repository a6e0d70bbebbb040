/*
 * Holds shared constants for chart code: sort option labels, an equation key word, field names for
 * version, phase, type and eight comment slots, entity level names, tree pane node names, a
 * variable parent type and an average month length. All of them are compile-time consts, so their
 * values are copied into any assembly that references them when that assembly is built.
 */
namespace Velroren.Production.Ofm.Charts.Common
{
    public class Constants
    {
        /// <summary>
        /// SortInput and None have the same value "None", so a string comparison cannot tell them
        /// apart.
        /// </summary>
        public const string SortInput = "None";
        public const string SortAlphabetical = "A-Z";
        public const string SortReverseAplhabetical = "Z-A";
        public const string SortAscending = "Ascending";
        public const string SortDescending = "Descending";

        public const string EqVariableKeyWords = "_Eq:";
        public const string VERSION = "Version";
        public const string PHASE = "Phase";
        public const string PTYPE = "PType";
        public const string COMMENTS1 = "Comments1";
        public const string COMMENTS2 = "Comments2";
        public const string COMMENTS3 = "Comments3";
        public const string COMMENTS4 = "Comments4";
        public const string COMMENTS5 = "Comments5";
        public const string COMMENTS6 = "Comments6";
        public const string COMMENTS7 = "Comments7";
        public const string COMMENTS8 = "Comments8";

        public const string Current = "Current";
        public const string None = "None";
        public const string Completion = "Completion";
        public const string Wellbore = "Wellbore";
        public const string Pattern = "Pattern";
        // OFM Tree Pane Text
        public const string OfmVariableArray = "OfmVariableArray";
        public const string OfmEntityPaneTreeNode = "OfmEntityPaneTreeNode";
        public const string FilterArchive = "FilterArchive";
        public const string Category = "Category";

        // Variable ParentType
        public const string Normalizaton = "Normalizaton";

        /// <summary>
        /// Dividing a day count by this gives months, for example 91.31 / 30.4368 ≈ 3.0.
        /// </summary>
        public const double AvgDaysOfMonth = 30.4368;

        public const string CategoryFilterSelectAll = "All";
    }
}
