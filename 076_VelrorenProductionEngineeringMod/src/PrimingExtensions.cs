using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// Loads the related items of many model items in one query per relationship (inside a
    /// FacadeAccessor.StartPriming scope), and hands them on for the next step of the priming.
    /// </summary>
    public static class PrimingExtensions
    {
        public static IEnumerable<BoundaryPair> PrimeBoundaryConditions(this IEnumerable<Operation> operations) => Prime<Operation, BoundaryPair>(operations, nameof(Operation.BoundaryConditions));

        public static IEnumerable<NamedItem> PrimeBoundaryNode(this IEnumerable<BoundaryPair> pairs) => Prime<BoundaryPair, NamedItem>(pairs, nameof(BoundaryPair.BoundaryNode));

        /// <summary>Loads the items' own properties; the returned scope keeps them loaded until it is disposed.</summary>
        public static IDisposable PrimeProperties<T>(this IEnumerable<T> items) where T : OdtDomainObjectBase, IDomainObject => FacadeAccessor.PrimeProperties(items.ToList());

        public static IEnumerable<Source> PrimeWellStreamOutlets(this IEnumerable<WellHead> wellHeads) => Prime<WellHead, Source>(wellHeads, nameof(WellHead.WellStreamOutlet));

        public static IEnumerable<PQCurve> PrimePQCurve(this IEnumerable<Source> sources) => Prime<Source, PQCurve>(sources, nameof(Source.PQCurve));

        public static IEnumerable<PQData> PrimePQList(this IEnumerable<PQCurve> curves) => Prime<PQCurve, PQData>(curves, nameof(PQCurve.PQList));

        public static IEnumerable<MeasurementPoint> PrimeMeasurements(this IEnumerable<WellString> wellStrings) => Prime<WellString, MeasurementPoint>(wellStrings, nameof(WellString.Measurements));

        public static IEnumerable<EquipmentLocation> PrimeLocation<T>(this IEnumerable<T> items) where T : ModelItem => Prime<T, EquipmentLocation>(items, nameof(Equipment.Location));

        public static IEnumerable<Borehole> PrimeBoreholes(this IEnumerable<WellHead> wellHeads) => Prime<WellHead, Borehole>(wellHeads, nameof(WellHead.Boreholes));

        public static IEnumerable<WellString> PrimeWellStrings(this IEnumerable<Borehole> boreholes) => Prime<Borehole, WellString>(boreholes, nameof(Borehole.WellStrings));

        public static IEnumerable<TubingSection> PrimeSections(this IEnumerable<WellString> wellStrings) => Prime<WellString, TubingSection>(wellStrings, nameof(WellString.Sections));

        public static IEnumerable<Equipment> PrimeDownholeEquipment(this IEnumerable<WellString> wellStrings) => Prime<WellString, Equipment>(wellStrings, nameof(WellString.DownholeEquipment));

        public static IEnumerable<CompletionModel> PrimeInflowModels(this IEnumerable<FluidLink> links) => Prime<FluidLink, CompletionModel>(links, nameof(FluidLink.InflowModels));

        public static IEnumerable<Fluid> PrimeFluids(this IEnumerable<FluidLink> links) => Prime<FluidLink, Fluid>(links, nameof(FluidLink.Fluids));

        public static IEnumerable<Zone> PrimeZones(this IEnumerable<Network> networks) => Prime<Network, Zone>(networks, nameof(Network.Zones));

        // The priming the desktop's presentation event service runs over a network and its model.
        public static IEnumerable<Equipment> PrimeEquipment(this IEnumerable<Network> networks) => NetworkAccessor.PrimeEquipment(networks);

        public static IEnumerable<Connection> PrimeConnections(this IEnumerable<Network> networks) => NetworkAccessor.PrimeConnections(networks);

        public static IEnumerable<Fluid> PrimeFluids(this IEnumerable<Model> models) => ModelAccessor.PrimeFluids(models);

        public static IEnumerable<MeasurementPoint> PrimeMeasurements(this IEnumerable<Connection> connections) => ConnectionAccessor.PrimeMeasurements(connections);

        private static IEnumerable<TRelated> Prime<TItem, TRelated>(IEnumerable<TItem> items, string relationshipName)
        {
            var list = items.ToList();
            return list.Count == 0 ? Enumerable.Empty<TRelated>() : FacadeAccessor.PrimeRelationship(list, relationshipName, null).OfType<TRelated>().ToList();
        }
    }
}
