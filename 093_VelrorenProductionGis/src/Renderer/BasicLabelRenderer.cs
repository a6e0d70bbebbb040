using Velroren.Production.Gis.Data;
using Velroren.Production.Gis.Symbol;
using Velroren.Production.Gis.Resources;
using Velroren.Production.Gis.Utility;
using Velroren.Production.Gis.ServerUtility;

namespace Velroren.Production.Gis.Renderer
{
    /// <summary>
    /// Has no members beyond an empty constructor.
    /// </summary>
    public class BasicLabelRenderer
    {
        public BasicLabelRenderer()
        {
        }
    }

}
