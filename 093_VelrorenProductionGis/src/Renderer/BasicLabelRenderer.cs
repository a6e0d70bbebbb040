/*
 * Declares an empty label renderer class whose only member is a parameterless constructor.
 */
using Velroren.Production.Gis.Data;
using Velroren.Production.Gis.Symbol;

namespace Velroren.Production.Gis.Renderer
{
    public class BasicLabelRenderer
    {
        public BasicLabelRenderer()
        {
        }
    }

}
