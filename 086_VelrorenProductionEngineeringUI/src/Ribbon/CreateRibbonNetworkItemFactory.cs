using System;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.UI.Ribbon
{
    /// <summary>
    /// Hands out, for each network item type of the ribbon, the creator that adds a new item of
    /// that type to a network.
    /// </summary>
    public class CreateRibbonNetworkItemFactory : ICreateNetworkItemFactory
    {
        public ICreateNetworkItem Create(ModelItemType type)
        {
            return new RibbonNetworkItemFactory(type, GetCreator(type));
        }

        private static Func<Network, ModelItem> GetCreator(ModelItemType type)
        {
            switch (type)
            {
                case ModelItemType.Source: return network => network.CreateSource();
                case ModelItemType.Sink: return network => network.CreateSink();
                case ModelItemType.WellHead: return network => network.CreateWell();
                case ModelItemType.Injector: return network => network.CreateInjector();
                case ModelItemType.Junction: return network => network.CreateJunction();
                case ModelItemType.Choke: return network => network.CreateChoke();
                case ModelItemType.CheckValve: return network => network.CreateCheckValve();
                case ModelItemType.Compressor: return network => network.CreateCompressor();
                case ModelItemType.Expander: return network => network.CreateExpander();
                case ModelItemType.FlowLine: return network => network.CreateFlowline();
                case ModelItemType.Riser: return network => network.CreateRiser();
                case ModelItemType.GenericEquipment: return network => network.CreateGenericEquipment();
                case ModelItemType.GenericPump: return network => network.CreateGenericPump();
                case ModelItemType.HeatExchanger: return network => network.CreateHeatExchanger();
                case ModelItemType.MultiphaseBooster: return network => network.CreateMultiphaseBooster();
                case ModelItemType.MultiplierAdder: return network => network.CreateMultiplierAdder();
                case ModelItemType.NodalPoint: return network => network.CreateNodalPoint();
                case ModelItemType.SpotReport: return network => network.CreateSpotReport();
                case ModelItemType.TwoPhaseSeparator: return network => network.CreateTwoPhaseSeparator();
                case ModelItemType.ThreePhaseSeparator: return network => network.CreateThreePhaseSeparator();
                case ModelItemType.EngineKeywordsSurface: return network => network.CreateEngineKeywords();
                case ModelItemType.Connector: return network => FacadeAccessor.Create<Connection>(network.DataSource);
                default: throw new ArgumentOutOfRangeException(nameof(type), type, "No network item of this type is created from the ribbon.");
            }
        }
    }
}
