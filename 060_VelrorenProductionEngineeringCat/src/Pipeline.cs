/*
 * Represents a pipe catalog entry with its dimensions, pressure and temperature limits, and flow
 * properties. Duplicating a pipe is done only through Copy, which delegates to
 * CatalogUtility.CopyEntity.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Engineering.Catalogs
{
    [ExcludeFromCodeCoverage]
    public class Pipeline: ICatalogEntity, ICloneable
    {
        public int ID { get; set; }
        public string PipeType { get; set; }
        public string Schedule { get; set; }
        public double OutsideDiameter { get; set; }
        public double WallThickness { get; set; }
        public double InsideDiameter { get; set; }
        public double? WeightPerLength { get; set; }
        public int? UserDefined { get; set; }
        public double? Roughness { get; set; }
        public double? NominalDiameter { get; set; }
        public string NominalDiameterEngineering { get; set; }
        public double? MaxOperatingPressure { get; set; }
        public double? HazenWilliamsCoefficient { get; set; }
        public double? ThermalConductivity { get; set; }
        public double? MaxTemperature { get; set; }
        public string GUID { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Always throws NotSupportedException, so callers have to use Copy to duplicate a pipe.
        /// </summary>
        public object Clone()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// A null limit means this entity does not supply a maximum name length.
        /// </summary>
        public int? NameMaxLength => null;
        
        public object Copy()
        {
            return CatalogUtility.CopyEntity(this);
        }
    }
}
