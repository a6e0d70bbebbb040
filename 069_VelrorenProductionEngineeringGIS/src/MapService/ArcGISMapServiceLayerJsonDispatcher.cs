/*
 * Data contract classes that a JSON data contract serializer fills from map service metadata. Each
 * DataMember name must equal the JSON key exactly, so renaming a property leaves the mapping
 * unchanged but editing a Name string breaks it. TileInfo nests a list of TileLod levels, a
 * TileOrigin and a spatial reference, while Extent2 pairs four bounds with a spatial reference. A
 * key absent from the JSON leaves its property at the type default.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Velroren.Production.Engineering.Model.StandardDomain.GIS;

namespace Velroren.Production.Engineering.GISNetwork.MapService
{
    [Serializable]
    [DataContract]
    internal class TileInfo
    {
        [DataMember(Name = "cols")]
        public int Cols { get; set; }
        [DataMember(Name = "compressionQuality")]
        public int CompressionQuality { get; set; }
        [DataMember(Name = "dpi")]
        public int Dpi { get; set; }
        [DataMember(Name = "format")]
        public string Format { get; set; }
        /// <summary>
        /// Each TileLod is one level with its resolution and scale, kept in the order of the JSON
        /// array.
        /// </summary>
        [DataMember(Name = "lods")]
        public List<TileLod> Lods { get; set; }
        [DataMember(Name = "origin")]
        public TileOrigin Origin { get; set; }
        [DataMember(Name = "rows")]
        public int Rows { get; set; }
        [DataMember(Name = "spatialReference")]
        public ArcGISMapServiceSpatialReferenceJson SpatialReference { get; set; }
    }

    [Serializable]
    [DataContract]
    internal class DocumentInfo
    {
        /// <summary>
        /// Unlike the other classes, these keys are PascalCase to match the JSON as it arrives, and
        /// the match is case-sensitive.
        /// </summary>
        [DataMember(Name = "AntialiasingMode")]
        public string AntialiasingMode { get; set; }

        [DataMember(Name = "Author")]
        public string Author { get; set; }

        [DataMember(Name = "Category")]
        public string Category { get; set; }

        [DataMember(Name = "Comments")]
        public string Comments { get; set; }

        [DataMember(Name = "Keywords")]
        public string Keywords { get; set; }

        [DataMember(Name = "Subject")]
        public string Subject { get; set; }

        [DataMember(Name = "TextAntialiasingMode")]
        public string TextAntialiasingMode { get; set; }

        [DataMember(Name = "Title")]
        public string Title { get; set; }
    }

    [Serializable]
    [DataContract]
    internal class Extent2
    {
        [DataMember(Name = "spatialReference")]
        public ArcGISMapServiceSpatialReferenceJson SpatialReference { get; set; }

        /// <summary>
        /// Bounds are stored as given, and nothing here checks that each min value is below its max
        /// value.
        /// </summary>
        [DataMember(Name = "xmax")]
        public double Xmax { get; set; }

        [DataMember(Name = "xmin")]
        public double Xmin { get; set; }

        [DataMember(Name = "ymax")]
        public double Ymax { get; set; }

        [DataMember(Name = "ymin")]
        public double Ymin { get; set; }
    }

    [Serializable]
    [DataContract]
    internal class LayerInfo
    {
        [DataMember(Name = "defaultVisibility")]
        public bool DefaultVisibility { get; set; }

        [DataMember(Name = "id")]
        public int Id { get; set; }

        [DataMember(Name = "maxScale")]
        public double MaxScale { get; set; }

        [DataMember(Name = "minScale")]
        public double MinScale { get; set; }
        [DataMember(Name = "name")]
        public string Name { get; set; }
        /// <summary>
        /// This is an int, so a missing key gives 0, which cannot be told apart from a real parent
        /// id of 0.
        /// </summary>
        [DataMember(Name = "parentLayerId")]
        public int ParentLayerId { get; set; }
        /// <summary>
        /// This is typed as object so that the JSON value for this key can be stored without a
        /// fixed element type, and callers must check its runtime type before use.
        /// </summary>
        [DataMember(Name = "subLayerIds")]
        public object SubLayerIds { get; set; }
    }

    [Serializable]
    [DataContract]
    internal class TileOrigin
    {
        [DataMember(Name = "x")]
        public double X { get; set; }

        [DataMember(Name = "y")]
        public double Y { get; set; }
    }

    [Serializable]
    [DataContract]
    internal class TileLod
    {
        [DataMember(Name = "level")]
        public int Level { get; set; }

        [DataMember(Name = "resolution")]
        public double Resolution { get; set; }

        [DataMember(Name = "scale")]
        public double Scale { get; set; }
    }
}
