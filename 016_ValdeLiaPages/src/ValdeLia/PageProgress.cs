using OFMBundleInterface;
using OFMBundleMain;

namespace ValdeLia.Pages
{
    /// <summary>
    /// The progress page that BundleWindow shows while the engine plans and applies.
    /// </summary>
    public class PageProgress : BundleProgressPage<BundleWindow, IPage, ShowPageEventArgs>, IPage
    {
    }
}
