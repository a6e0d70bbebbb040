namespace Velroren.Ocean.Units
{
    using Velroren.Units;
    using Velroren.Units.Extensible;

    /// <summary>
    /// The engine's global functions that the Impl classes call.
    /// </summary>
    internal static unsafe class Module1
    {
        /// <summary>Returns the extensible unit service, making it when there is none.</summary>
        internal static IExtensibleUnitService* od()
        {
            if (UnitService.Extensible == null)
            {
                UnitService.Extensible = new UnitService();
            }

            return (IExtensibleUnitService*)UnitService.Extensible.Face;
        }

        /// <summary>Takes a reference to an extensible unit service.</summary>
        internal static void oe(IExtensibleUnitService* service)
        {
            UnitService.Of(service).References++;
        }

        /// <summary>Returns the extensible unit service.</summary>
        internal static IExtensibleUnitService* oa()
        {
            return UnitService.Extensible == null ? null : (IExtensibleUnitService*)UnitService.Extensible.Face;
        }

        /// <summary>Drops a reference to the extensible unit service.</summary>
        internal static void oc()
        {
            UnitService.Extensible = UnitService.Extensible == null ? null : UnitService.Extensible.Drop();
        }

        /// <summary>Drops a reference to the reference unit service.</summary>
        internal static void os()
        {
            UnitService.Reference = UnitService.Reference == null ? null : UnitService.Reference.Drop();
        }

        internal static float nz(UnitConverterMap* map, float value)
        {
            return (float)(value * map->Scale + map->Offset);
        }

        internal static double nz(UnitConverterMap* map, double value)
        {
            return value * map->Scale + map->Offset;
        }
    }
}
