// The native types of the unit engine that the Impl classes hold pointers to. The engine itself
// is the managed code in UnitEngine.cs: each of its objects owns one unmanaged block that holds a
// handle back to the object, and a pointer to that block is what the wrappers keep, as they would
// keep a pointer to a C++ object. Every face has the same layout, so a pointer may be cast from one
// face type to another, as a C++ pointer is cast to a base interface.
namespace Velroren.Units
{
    using System;

    internal struct IUnit
    {
        internal IntPtr Handle;
    }

    internal struct IUnitMeasurement
    {
        internal IntPtr Handle;
    }

    internal struct IUnitSystem
    {
        internal IntPtr Handle;
    }

    internal struct IUnitCatalog
    {
        internal IntPtr Handle;
    }

    /// <summary>
    /// A conversion between two units: to = from * Scale + Offset.
    /// </summary>
    internal struct UnitConverterMap
    {
        internal double Scale;
        internal double Offset;
    }
}

namespace Velroren.Units.Extensible
{
    using System;

    internal struct IExtensibleUnitService
    {
        internal IntPtr Handle;
    }

    internal struct IExtensibleUnitCatalog
    {
        internal IntPtr Handle;
    }

    internal struct IExtensibleUnitMeasurement
    {
        internal IntPtr Handle;
    }

    internal struct IExtensibleBaseMeasurement
    {
        internal IntPtr Handle;
    }

    internal struct IExtensibleUnitSystem
    {
        internal IntPtr Handle;
    }
}
