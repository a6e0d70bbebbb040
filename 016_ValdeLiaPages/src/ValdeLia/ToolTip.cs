namespace ValdeLia.Pages
{
    /// <summary>
    /// The hardware page's tooltip: a bold header over the explanation.
    /// </summary>
    public class ToolTip : OFMBundleMain.HeaderToolTip
    {
    }
}
