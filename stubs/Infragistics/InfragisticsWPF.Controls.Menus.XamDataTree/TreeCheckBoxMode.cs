// Stand-in for Infragistics WPF (InfragisticsWPF.Controls.Menus.XamDataTree), which can't be had
// here: how the tree's check boxes follow each other (Auto: a parent's box follows its children's,
// Manual: each box stands alone).
namespace Infragistics.Controls.Menus
{
    public enum TreeCheckBoxMode
    {
        Auto,
        Manual
    }
}
