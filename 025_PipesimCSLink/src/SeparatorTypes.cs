/*
 * Separator kinds for fmanc_separate, implicitly numbered 0, 1, 2 in declaration order.
 */
using System.ComponentModel;

namespace PipesimCSLink
{
    public enum SeparatorTypes
    {
        [Description("DEGS")]
        Degasser,

        [Description("INT")]
        Integrated,

        [Description("SIMPL")]
        Simple
    }
}
