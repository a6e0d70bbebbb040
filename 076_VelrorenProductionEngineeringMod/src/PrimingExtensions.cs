using System.Collections.Generic;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// The accessors' priming of networks and models as extensions of the objects primed, the
    /// form the desktop calls them in.
    /// </summary>
    public static class PrimingExtensions
    {
        public static IEnumerable<Equipment> PrimeEquipment(this IEnumerable<Network> networks, params string[] propertyNames)
            => NetworkAccessor.PrimeEquipment(networks, propertyNames);

        public static IEnumerable<Connection> PrimeConnections(this IEnumerable<Network> networks, params string[] propertyNames)
            => NetworkAccessor.PrimeConnections(networks, propertyNames);

        public static IEnumerable<Fluid> PrimeFluids(this IEnumerable<Model> models, params string[] propertyNames)
            => ModelAccessor.PrimeFluids(models, propertyNames);

        public static IEnumerable<Source> PrimeWellStreamOutlets(this IEnumerable<WellHead> wellHeads, params string[] propertyNames)
            => WellHeadAccessor.PrimeWellStreamOutlets(wellHeads, propertyNames);

        public static IEnumerable<Borehole> PrimeBoreholes(this IEnumerable<WellHead> wellHeads, params string[] propertyNames)
            => WellHeadAccessor.PrimeBoreholes(wellHeads, propertyNames);

        public static IEnumerable<WellString> PrimeWellStrings(this IEnumerable<Borehole> boreholes, params string[] propertyNames)
            => BoreholeAccessor.PrimeWellStrings(boreholes, propertyNames);

        public static IEnumerable<Equipment> PrimeDownholeEquipment(this IEnumerable<WellString> wellStrings, params string[] propertyNames)
            => WellStringAccessor.PrimeDownholeEquipment(wellStrings, propertyNames);

        public static IEnumerable<MeasurementPoint> PrimeMeasurements(this IEnumerable<Connection> connections, params string[] propertyNames)
            => ConnectionAccessor.PrimeMeasurements(connections, propertyNames);
    }
}
