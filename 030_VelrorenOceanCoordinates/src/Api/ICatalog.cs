using System;
using System.Collections.Generic;

namespace Velroren.Ocean.Coordinates
{
    /// <summary>A named collection of coordinate reference systems, transforms and areas.</summary>
    public interface ICatalog
    {
        string Name { get; set; }
        string Description { get; set; }
        DateTime CreationTime { get; set; }
        DateTime LastUpdateTime { get; set; }
        bool IsReadOnly { get; set; }
        IEnumerable<IArea> Areas { get; }
        IEnumerable<AreaAssociation> AreaAssociations { get; }
        IEnumerable<ICartographicTransform> CartographicTransforms { get; }
        IEnumerable<ICoordinateReferenceSystem> CoordinateReferenceSystems { get; }

        event EventHandler<CatalogChangeEventArgs> Changed;

        void Add(ICartographicTransform transform);
        void Add(IArea area);
        void Add(AreaAssociation areaAssociation);
        void Add(ICoordinateReferenceSystem crs);
        void Add(ICatalog other);
        void Clear();
        bool Remove(IArea area);
        bool Remove(AreaAssociation areaAssociation);
        bool Remove(ICartographicTransform transform);
        bool Remove(ICoordinateReferenceSystem crs);
        bool Contains(IArea area);
        bool Contains(AreaAssociation areaAssociation);
        bool Contains(ICartographicTransform transform);
        bool Contains(ICoordinateReferenceSystem crs);
        IArea GetArea(AuthorityCode ac);
        IArea GetArea(ICoordinateReferenceSystem crs);
        IArea GetArea(ICartographicTransform transform);
        IArea[] GetAreas(AuthorityCode authorityCode);
        ICartographicTransform[] GetCartographicTransforms(AuthorityCode authorityCode);
        ICoordinateReferenceSystem[] GetCoordinateReferenceSystems(AuthorityCode authorityCode);
    }
}
