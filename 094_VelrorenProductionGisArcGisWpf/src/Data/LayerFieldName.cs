namespace Velroren.Production.Gis.ArcGisWpf.Data
{
    /// <summary>
    /// Names of the attributes that the layers keep on each graphic beside the set's own fields.
    /// The internal ones start with an underscore so they can't clash with a data field.
    /// </summary>
    public static class LayerFieldName
    {
        public const string ID = "Id";
        public const string NAME = "Name";
        public const string SHAPE = "_SHAPE";
        public const string SHAPERECORDID = "_SHAPERECORDID";
        public const string PARENTID = "_PARENTID";
        public const string ICONIFIER = "_ICONIFIER";
        public const string HIGHLIGHTED = "_HIGHLIGHTED";
        public const string HIGHLIGHTSYMBOL = "_HIGHLIGHTSYMBOL";
        public const string SYMBOL = "_SYMBOL";
        public const string ELEVATION = "_ELEVATION";
        public const string ELEVATIONVALID = "_ELEVATIONVALID";
        public const string M = "_M";
        public const string SPLITDISTANCE = "_SPLITDISTANCE";
        public const string SPLITPOSITION = "_SPLITPOSITION";
        public const string SPLITRANK = "_SPLITRANK";
        public const string SPLITVERTEX = "_SPLITVERTEX";
    }
}
