/*
 * Declares cable catalog data: its Name, a MaxAmps value and a VDrop value.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public interface ICableCatalogData
    {
        double MaxAmps { get; set; }
        string Name { get; set; }
        double VDrop { get; set; }
    }
}
