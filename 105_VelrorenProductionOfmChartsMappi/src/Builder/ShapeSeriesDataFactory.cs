/*
 * Declares a geo series data factory that adds no members of its own, so its behavior comes
 * entirely from GeoSeriesDataFactory.
 */
using Velroren.Production.Ofm.Api;
using static Velroren.Production.Ofm.Api.Unit;
using Velroren.Production.Ofm.Charts.Common;
using Velroren.Production.Ofm.Charts.Common.DataCache;
using Velroren.Production.Ofm.Charts.Common.Extensions;
using Velroren.Production.Ofm.Charts.Common.Helpers;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.Mapping.Model;
using Velroren.Production.Ofm.Charts.Mapping.Utility;
using Velroren.Production.Ofm.Charts.Mapping.ViewModel;
using Velroren.Production.Ofm.Common.Extensions;
using Velroren.Production.Ofm.Common.Series;
using Velroren.Production.Ofm.Common.ViewModels;

namespace Velroren.Production.Ofm.Charts.Mapping.Builder
{
    /// <summary>
    /// Unlike BubbleSeriesDataFactory, it defines no BuildSeriesData of its own.
    /// </summary>
    public class ShapeSeriesDataFactory : GeoSeriesDataFactory
    {
    }
}
