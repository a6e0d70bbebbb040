// Written for this build: the first commit uses this class of the Ofm common assembly but no part
// holds it. Only the members that its callers use.
using System.Collections.Generic;
using System.Windows.Media;

namespace Velroren.Production.Ofm.Common
{
    /// <summary>
    /// Settings shared by all analyses of the session: the colours picked last, which every colour
    /// picker offers.
    /// </summary>
    public class GlobalData
    {
        public static GlobalData Instance { get; } = new GlobalData();

        public List<Color> RecentColors { get; set; } = new List<Color>();
    }
}
