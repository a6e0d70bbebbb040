// Stand-in for the Windows Update Agent COM library (wuapi), absent off Windows: only the member
// that 015 reads. A pending reboot is the marker file that Debian's package updates leave.
namespace WUApiLib
{
    public class SystemInformation
    {
        public bool RebootRequired
        {
            get { return System.IO.File.Exists("/var/run/reboot-required"); }
        }
    }
}
