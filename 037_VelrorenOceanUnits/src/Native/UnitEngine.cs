// The unit engine behind the Impl wrappers, written as managed code. Its catalogs are built from
// the reference catalog content (see Impl/SpecTranslator.Translate.cs); a unit converts to the SI unit of
// its dimension as value * Scale + Offset.
namespace Velroren.Units
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;

    /// <summary>
    /// An engine object with a native face: an unmanaged block holding a handle to the object. The
    /// face stays valid until the owner of the object releases it.
    /// </summary>
    internal abstract unsafe class NativeObject
    {
        internal readonly IntPtr Face;

        protected NativeObject()
        {
            this.Face = Marshal.AllocHGlobal(IntPtr.Size);
            *(IntPtr*)this.Face = GCHandle.ToIntPtr(GCHandle.Alloc(this));
        }

        protected static T Of<T>(void* face) where T : NativeObject
        {
            return face == null ? null : (T)GCHandle.FromIntPtr(*(IntPtr*)face).Target;
        }

        internal void Free()
        {
            GCHandle.FromIntPtr(*(IntPtr*)this.Face).Free();
            Marshal.FreeHGlobal(this.Face);
        }
    }

    internal sealed unsafe class Unit : NativeObject
    {
        internal readonly Measurement Measurement;
        internal readonly string Symbol;
        internal readonly string Name;
        internal readonly string Description;
        internal readonly double Scale;
        internal readonly double Offset;
        internal readonly ICollection<string> Aliases;
        internal readonly bool IsCustom;

        internal Unit(Measurement measurement, string symbol, string name, string description,
            double scale, double offset, ICollection<string> aliases, bool isCustom)
        {
            this.Measurement = measurement;
            this.Symbol = symbol;
            this.Name = name;
            this.Description = description;
            this.Scale = scale;
            this.Offset = offset;
            this.Aliases = aliases ?? new string[0];
            this.IsCustom = isCustom;
        }

        internal static Unit Of(void* face)
        {
            return Of<Unit>(face);
        }

        /// <summary>
        /// Units of the same dimension convert; dimensions are matched by the name of their base
        /// measurement, so units of different catalogs built from the same content convert too.
        /// </summary>
        internal bool CanConvert(Unit unit)
        {
            return unit != null && unit.Measurement.Name == this.Measurement.Name;
        }

        internal bool IsEquivalent(Unit unit)
        {
            return this.CanConvert(unit) && unit.Scale == this.Scale && unit.Offset == this.Offset;
        }
    }

    internal sealed unsafe class Measurement : NativeObject
    {
        internal readonly Catalog Catalog;
        internal readonly string Name;
        internal readonly string Description;
        internal readonly Measurement Parent;
        internal readonly bool IsCustom;
        internal readonly List<Measurement> Children = new List<Measurement>();

        /// <summary>
        /// The units of a base measurement; a child measurement uses those of its base.
        /// </summary>
        internal readonly List<Unit> Units = new List<Unit>();

        internal Measurement(Catalog catalog, string name, string description, Measurement parent, bool isCustom)
        {
            this.Catalog = catalog;
            this.Name = name;
            this.Description = description;
            this.Parent = parent;
            this.IsCustom = isCustom;
        }

        internal static Measurement Of(void* face)
        {
            return Of<Measurement>(face);
        }

        internal Measurement Base
        {
            get { return this.Parent == null ? this : this.Parent.Base; }
        }

        /// <summary>
        /// The SI unit of the dimension: the unit with scale 1 and offset 0, if the dimension has one.
        /// </summary>
        internal Unit CanonicalUnit
        {
            get { return this.Base.Units.Find(unit => unit.Scale == 1 && unit.Offset == 0); }
        }

        /// <summary>
        /// The units that the catalog's systems map this measurement to. A measurement that no system
        /// maps takes those of its nearest mapped ancestor (the source); with none, all its units.
        /// </summary>
        internal List<Unit> GetPreferredUnits(out Measurement source)
        {
            for (Measurement measurement = this; measurement != null; measurement = measurement.Parent)
            {
                List<Unit> units = new List<Unit>();
                foreach (UnitSystem system in this.Catalog.Systems)
                {
                    Unit unit;
                    if (system.Mapping.TryGetValue(measurement.Name, out unit) && !units.Contains(unit))
                    {
                        units.Add(unit);
                    }
                }

                if (units.Count > 0)
                {
                    source = measurement;
                    return units;
                }
            }

            source = this.Base;
            return this.Base.Units;
        }
    }

    internal sealed unsafe class UnitSystem : NativeObject
    {
        internal readonly Catalog Catalog;
        internal readonly string Name;
        internal readonly string Description;

        /// <summary>
        /// The system a custom system was made from; null for the systems of the catalog content.
        /// </summary>
        internal readonly UnitSystem Reference;

        /// <summary>
        /// Measurement name to unit: the content's mapping, or a custom system's own mappings.
        /// </summary>
        internal readonly Dictionary<string, Unit> Mapping = new Dictionary<string, Unit>();

        internal UnitSystem(Catalog catalog, string name, string description, UnitSystem reference)
        {
            this.Catalog = catalog;
            this.Name = name;
            this.Description = description;
            this.Reference = reference;
        }

        internal static UnitSystem Of(void* face)
        {
            return Of<UnitSystem>(face);
        }

        /// <summary>
        /// A custom system gives its own mapping of the measurement, else its reference's unit.
        /// Another system gives the mapping of the measurement or of its nearest mapped ancestor,
        /// else the SI unit of the dimension. Null for a measurement the catalog does not have.
        /// </summary>
        internal Unit GetUnit(string measurementName)
        {
            Unit unit;
            if (measurementName == null)
            {
                return null;
            }

            if (this.Reference != null)
            {
                return this.Mapping.TryGetValue(measurementName, out unit) ? unit : this.Reference.GetUnit(measurementName);
            }

            Measurement measurement = this.Catalog.FindMeasurement(measurementName);
            for (Measurement item = measurement; item != null; item = item.Parent)
            {
                if (this.Mapping.TryGetValue(item.Name, out unit))
                {
                    return unit;
                }
            }

            return measurement == null ? null : measurement.CanonicalUnit;
        }

        /// <summary>
        /// Gives a custom system its own unit for a measurement, replacing an earlier one only when
        /// asked to.
        /// </summary>
        internal void Map(Measurement measurement, Unit unit, bool replace)
        {
            if (this.Reference == null)
            {
                throw new InvalidOperationException(this.Name + " is not a custom unit system.");
            }

            if (!unit.Measurement.Name.Equals(measurement.Base.Name))
            {
                throw new ArgumentException(unit.Symbol + " is not a unit of " + measurement.Name + ".", "unit");
            }

            if (replace)
            {
                this.Mapping[measurement.Name] = unit;
            }
            else
            {
                this.Mapping.Add(measurement.Name, unit);
            }
        }
    }

    internal sealed unsafe class Catalog : NativeObject
    {
        internal readonly string Name;
        internal readonly string Description;
        internal readonly string ReferenceName;
        internal readonly List<Measurement> Measurements = new List<Measurement>();
        internal readonly List<Unit> Units = new List<Unit>();
        internal readonly List<UnitSystem> Systems = new List<UnitSystem>();

        /// <summary>
        /// Every object the catalog made, removed ones too: their faces stay valid until Release.
        /// </summary>
        private readonly List<NativeObject> owned = new List<NativeObject>();
        private readonly Dictionary<(Unit, Unit), IntPtr> maps = new Dictionary<(Unit, Unit), IntPtr>();

        internal Catalog(string name, string description, string referenceName)
        {
            this.Name = name;
            this.Description = description;
            this.ReferenceName = referenceName;
        }

        internal static Catalog Of(void* face)
        {
            return Of<Catalog>(face);
        }

        internal Measurement FindMeasurement(string name)
        {
            return this.Measurements.Find(measurement => measurement.Name == name);
        }

        internal UnitSystem FindSystem(string name)
        {
            return this.Systems.Find(system => system.Name == name);
        }

        /// <summary>
        /// Looks a unit up by symbol, then by alias, then by name.
        /// </summary>
        internal Unit FindUnit(string key)
        {
            return this.Units.Find(unit => unit.Symbol == key)
                ?? this.Units.Find(unit => unit.Aliases.Contains(key))
                ?? this.Units.Find(unit => unit.Name == key);
        }

        internal Measurement AddMeasurement(string name, string description, Measurement parent, bool isCustom)
        {
            if (this.FindMeasurement(name) != null)
            {
                throw new ArgumentException("The catalog already has a measurement " + name + ".", "name");
            }

            Measurement measurement = this.Own(new Measurement(this, name, description, parent, isCustom));
            this.Measurements.Add(measurement);
            if (parent != null)
            {
                parent.Children.Add(measurement);
            }

            return measurement;
        }

        internal Unit AddUnit(Measurement measurement, string symbol, string name, string description,
            double scale, double offset, ICollection<string> aliases, bool isCustom)
        {
            if (this.Units.Exists(unit => unit.Symbol == symbol))
            {
                throw new ArgumentException("The catalog already has a unit " + symbol + ".", "symbol");
            }

            Unit added = this.Own(new Unit(measurement.Base, symbol, name, description, scale, offset, aliases, isCustom));
            measurement.Base.Units.Add(added);
            this.Units.Add(added);
            return added;
        }

        internal UnitSystem AddSystem(string name, string description, UnitSystem reference)
        {
            if (this.FindSystem(name) != null)
            {
                throw new ArgumentException("The catalog already has a unit system " + name + ".", "name");
            }

            UnitSystem system = this.Own(new UnitSystem(this, name, description, reference));
            this.Systems.Add(system);
            return system;
        }

        /// <summary>
        /// Removes a custom measurement with its children and its units.
        /// </summary>
        internal void Remove(Measurement measurement)
        {
            if (!measurement.IsCustom)
            {
                throw new InvalidOperationException(measurement.Name + " is not a custom measurement.");
            }

            foreach (Measurement child in measurement.Children.ToArray())
            {
                this.Remove(child);
            }

            this.Units.RemoveAll(unit => unit.Measurement == measurement);
            this.Measurements.Remove(measurement);
            if (measurement.Parent != null)
            {
                measurement.Parent.Children.Remove(measurement);
            }
        }

        internal void Remove(UnitSystem system)
        {
            if (system.Reference == null)
            {
                throw new InvalidOperationException(system.Name + " is not a custom unit system.");
            }

            this.Systems.Remove(system);
        }

        /// <summary>
        /// Returns the map from one unit to another, made once and kept until Release; null when
        /// the units are of different dimensions.
        /// </summary>
        internal UnitConverterMap* GetConverterMap(Unit from, Unit to)
        {
            if (!from.CanConvert(to))
            {
                return null;
            }

            IntPtr face;
            if (!this.maps.TryGetValue((from, to), out face))
            {
                face = Marshal.AllocHGlobal(sizeof(UnitConverterMap));
                UnitConverterMap* map = (UnitConverterMap*)face;
                map->Scale = from.Scale / to.Scale;
                map->Offset = (from.Offset - to.Offset) / to.Scale;
                this.maps.Add((from, to), face);
            }

            return (UnitConverterMap*)face;
        }

        internal void Release()
        {
            foreach (NativeObject item in this.owned)
            {
                item.Free();
            }

            foreach (IntPtr map in this.maps.Values)
            {
                Marshal.FreeHGlobal(map);
            }

            this.Free();
        }

        private T Own<T>(T item) where T : NativeObject
        {
            this.owned.Add(item);
            return item;
        }
    }

    /// <summary>
    /// A unit service of the engine: its catalogs, shared by every wrapper that holds a reference.
    /// </summary>
    internal sealed unsafe class UnitService : NativeObject
    {
        /// <summary>The service of the reference catalogs.</summary>
        internal static UnitService Reference;

        /// <summary>The service of the extensible catalogs.</summary>
        internal static UnitService Extensible;

        internal readonly List<Catalog> Catalogs = new List<Catalog>();
        internal int References;

        internal static UnitService Of(void* face)
        {
            return Of<UnitService>(face);
        }

        /// <summary>
        /// Drops one reference; the last one releases the service and its catalogs, and null is
        /// returned in its place.
        /// </summary>
        internal UnitService Drop()
        {
            if (--this.References > 0)
            {
                return this;
            }

            foreach (Catalog catalog in this.Catalogs)
            {
                catalog.Release();
            }

            this.Free();
            return null;
        }
    }
}
