/*
 * Keeps map annotations in two forms: raw polyline and shape file text in the PolylineFile and
 * ShapeFile properties, and parsed Figure lists in plain fields. DeserializeAnnotationLists turns
 * the text into lists through AnnotationFileConverter, and SerializeAnnotationLists turns the
 * lists back into text through AnnotationFileWriter, scaled by the view model's XYFactor. Only the
 * two text properties are registered with the type builder, so the text has to be refreshed by
 * serializing before it is read, and set before deserializing.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Charts.Mapping.Drawing;
using Velroren.Production.Ofm.Charts.Mapping.ShapeFile;
using Velroren.Production.Ofm.Charts.Mapping.ViewModel;

namespace Velroren.Production.Ofm.Charts.Mapping.Model
{
    /// <summary>
    ///     Property bag for the Annotation element of the <see cref="GeoMap" />.
    /// </summary>
    public class GeoAnnotationSeriesModel : GeoSeriesModel
    {
        /// <summary>
        /// The layer is fixed; the shared base code uses this value to tell annotation series apart
        /// from grid and contour ones.
        /// </summary>
        public override GeoLayer Layer
        {
            get { return GeoLayer.Annotation; }
        }

        #region Constructor

        /// <summary>
        ///     Default constructor.
        /// </summary>
        public GeoAnnotationSeriesModel()
        {
            IsVisible = true;
            Opacity = 0.8;
            // Empty text means DeserializeAnnotationLists skips parsing, so the lists stay empty
            // until real content arrives.
            PolylineFile = string.Empty;
            ShapeFile = string.Empty;
        }

        #endregion

        #region	Properties

        /// <summary>
        ///     Polylines file content if present
        /// </summary>
        public string PolylineFile
        {
            get { return GetPropertyValue<string>("PolylineFile"); }
            set { SetPropertyValue(value, "PolylineFile"); }
        }

        /// <summary>
        ///     Shapes file content if present
        /// </summary>
        public string ShapeFile
        {
            get { return GetPropertyValue<string>("ShapeFile"); }
            set { SetPropertyValue(value, "ShapeFile"); }
        }

        /// <summary>
        /// This lives in a plain field, not the property bag. It starts as an empty list, so
        /// readers get a non-null list until a setter assigns something else.
        /// </summary>
        private List<Figure> shapeListBackingField = new List<Figure>();

        /// <summary>
        ///     ShapeList record list
        /// </summary>
        public List<Figure> ShapeList
        {
            get { return shapeListBackingField; }
            set
            {
                // Only replacing the list raises the change notification; adding to or removing
                // from the existing list raises nothing.
                shapeListBackingField = value;
                OnPropertyChanged("ShapeList");
            }
        }

        private List<Figure> polylineListBackingField = new List<Figure>();

        /// <summary>
        ///     PolylineList record list
        /// </summary>
        public List<Figure> PolylineList
        {
            get { return polylineListBackingField; }
            set
            {
                polylineListBackingField = value;
                OnPropertyChanged("PolylineList");
            }
        }

        #endregion

        #region Method(s)

        /// <summary>
        ///     Deserialize Annotation files from file contents
        /// </summary>
        public void DeserializeAnnotationLists(MappingViewModel mappingViewModel)
        {
            // With no view model, neither list is touched.
            if (mappingViewModel == null) return;

            // Polylines and shapes each have their own try block, so bad polyline text still lets
            // the shape text be parsed.
            try
            {
                if (!String.IsNullOrWhiteSpace(PolylineFile))
                {
                    // A fresh converter is used per file, and the resulting list is read from its
                    // Parser once conversion finishes.
                    var reader = new AnnotationFileConverter();
                    reader.ConvertAnnotationStringToShapeFile(mappingViewModel, PolylineFile);
                    PolylineList = reader.Parser.PolylineList;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception: " + e.Message);
                // A parse failure is logged to the console and leaves an empty list.
                // Whitespace-only text skips this block and keeps the previous list.
                PolylineList = new List<Figure>();
            }
            try
            {
                if (!String.IsNullOrWhiteSpace(ShapeFile))
                {
                    var reader = new AnnotationFileConverter();
                    reader.ConvertAnnotationStringToShapeFile(mappingViewModel, ShapeFile);
                    ShapeList = reader.Parser.ShapeList;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception: " + e.Message);
                ShapeList = new List<Figure>();
            }
        }

        /// <summary>
        ///     Serialize Annotation file contents from lists
        /// </summary>
        public void SerializeAnnotationLists(MappingViewModel mappingViewModel)
        {
            if (mappingViewModel == null) return;

            try
            {
                // Every call rewrites the text from the current list. An empty list still produces
                // whatever the writer emits for no figures.
                string newPolyline = AnnotationFileWriter.WriteFiguresToString(PolylineList, mappingViewModel.XYFactor);
                PolylineFile = newPolyline;
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception: " + e.Message);
                // A failed write clears the text. A later DeserializeAnnotationLists then sees
                // whitespace and keeps the lists already in memory.
                PolylineFile = string.Empty;
            }
            try
            {
                string newShape = AnnotationFileWriter.WriteFiguresToString(ShapeList, mappingViewModel.XYFactor);
                ShapeFile = newShape;
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception: " + e.Message);
                ShapeFile = string.Empty;
            }
        }

        #endregion

        #region	Overridden Methods

        /// <summary>
        /// Base properties are registered first. These two strings are hidden from both the
        /// properties pane and the ribbon.
        /// </summary>
        protected override void CreateOfmType(OfmTypeBuilder typeBuilder)
        {
            base.CreateOfmType(typeBuilder);

            typeBuilder
                .AddProperty(this, x => x.ShapeFile)
                .SetShowInPropertiesPane(false)
                .SetShowInRibbon(false);

            typeBuilder
                .AddProperty(this, x => x.PolylineFile)
                .SetShowInPropertiesPane(false)
                .SetShowInRibbon(false);
        }

        #endregion
    }
}
