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
        public static IEnumerable<BoundaryPair> PrimeBoundaryConditions(this IEnumerable<Operation> operations) => OperationAccessor.PrimeBoundaryConditions(operations, null);

        public static IEnumerable<NamedItem> PrimeBoundaryNode(this IEnumerable<BoundaryPair> pairs) => Prime<BoundaryPair, NamedItem>(pairs, nameof(BoundaryPair.BoundaryNode));

        /// <summary>Loads the items' own properties; the returned scope keeps them loaded until it is disposed.</summary>
        public static IDisposable PrimeProperties<T>(this IEnumerable<T> items) where T : OdtDomainObjectBase, IDomainObject => FacadeAccessor.PrimeProperties(items.ToList());

        public static IEnumerable<Source> PrimeWellStreamOutlets(this IEnumerable<WellHead> wellHeads) => WellHeadAccessor.PrimeWellStreamOutlets(wellHeads);

        public static IEnumerable<PQCurve> PrimePQCurve(this IEnumerable<Source> sources) => Prime<Source, PQCurve>(sources, nameof(Source.PQCurve));

        public static IEnumerable<PQData> PrimePQList(this IEnumerable<PQCurve> curves) => PQCurveAccessor.PrimePQList(curves, null);

        public static IEnumerable<MeasurementPoint> PrimeMeasurements(this IEnumerable<WellString> wellStrings) => WellStringAccessor.PrimeMeasurements(wellStrings, null);

        public static IEnumerable<EquipmentLocation> PrimeLocation<T>(this IEnumerable<T> items) where T : ModelItem => Prime<T, EquipmentLocation>(items, nameof(Equipment.Location));

        public static IEnumerable<Borehole> PrimeBoreholes(this IEnumerable<WellHead> wellHeads) => WellHeadAccessor.PrimeBoreholes(wellHeads);

        public static IEnumerable<WellString> PrimeWellStrings(this IEnumerable<Borehole> boreholes) => BoreholeAccessor.PrimeWellStrings(boreholes, null);

        public static IEnumerable<TubingSection> PrimeSections(this IEnumerable<WellString> wellStrings) => WellStringAccessor.PrimeSections(wellStrings, null);

        public static IEnumerable<Equipment> PrimeDownholeEquipment(this IEnumerable<WellString> wellStrings) => WellStringAccessor.PrimeDownholeEquipment(wellStrings, null);

        public static IEnumerable<CompletionModel> PrimeInflowModels(this IEnumerable<FluidLink> links) => FluidLinkAccessor.PrimeInflowModels(links);

        public static IEnumerable<Fluid> PrimeFluids(this IEnumerable<FluidLink> links) => FluidLinkAccessor.PrimeFluids(links);

        public static IEnumerable<Zone> PrimeZones(this IEnumerable<Network> networks) => NetworkAccessor.PrimeZones(networks, null);

        // The priming the desktop's presentation event service runs over a network and its model.
        public static IEnumerable<Equipment> PrimeEquipment(this IEnumerable<Network> networks) => NetworkAccessor.PrimeEquipment(networks);

        public static IEnumerable<Connection> PrimeConnections(this IEnumerable<Network> networks) => NetworkAccessor.PrimeConnections(networks);

        public static IEnumerable<Fluid> PrimeFluids(this IEnumerable<Model> models) => ModelAccessor.PrimeFluids(models);

        public static IEnumerable<MeasurementPoint> PrimeMeasurements(this IEnumerable<Connection> connections) => ConnectionAccessor.PrimeMeasurements(connections);

        // Primes under the facade property's name: for a location of any model item (equipment or
        // measurement point), and where the accessor's own method asks under a name that its
        // implementation accessor doesn't know (the boundary node's and the PQ curve's).
        private static IEnumerable<TRelated> Prime<TItem, TRelated>(IEnumerable<TItem> items, string relationshipName)
        {
            var list = items.ToList();
            return list.Count == 0 ? Enumerable.Empty<TRelated>() : FacadeAccessor.PrimeRelationship(list, relationshipName, null).OfType<TRelated>().ToList();
        }
    }
}
