using OFMBundleInterface;
using OFMBundleMain;

namespace OFMAggrBdleWpfV2.Pages
{
    /// <summary>
    /// The progress page that BundleWindow shows while the engine plans and applies.
    /// </summary>
    public class PageProgress : BundleProgressPage<BundleWindow, IPage, ShowPageEventArgs>, IPage
    {
    }
}
