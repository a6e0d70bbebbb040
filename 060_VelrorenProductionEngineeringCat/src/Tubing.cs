using System;
using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Engineering.Catalogs
{
    /// <summary>
    /// Tubing or casing catalog entry; casing rows have IsCasing set.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class Tubing : ICatalogEntity, ICloneable
    {
        public int ID { get; set; }
        public string Catalog { get; set; }
        public string Name { get; set; }
        public bool IsCasing { get; set; }
        public double InsideDiameter { get; set; }
        public int? UserDefined { get; set; }
        public string GUID { get; set; }

        public object Clone()
        {
            // As for pipes, cloning is not supported.
            throw new NotSupportedException();
        }

        public int? NameMaxLength => null;

        public object Copy()
        {
            return CatalogUtility.CopyEntity(this);
        }
    }
}
