using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Media.Imaging;
using Velroren.Production.Ofm.UI.Controls;

namespace Velroren.Production.Ofm.UI
{
    /// <summary>
    /// An analysis template of the catalog: one folder holding template.xml, attributes.xml and
    /// optionally image.bmp, as the catalog export writes them.
    /// </summary>
    public class CatalogTemplateItem
    {
        private object _image;

        public string Name { get; set; }

        public string FolderPath { get; set; }

        public string Description { get; set; }

        public string Author { get; set; }

        /// <summary>
        /// The analysis type as shown in the catalog (for example Scatter).
        /// </summary>
        public string AnalysisType { get; set; }

        /// <summary>
        /// The analysis element of the template (for example ScatterPlot).
        /// </summary>
        public string AnalysisLabel { get; set; }

        public List<string> Operations { get; } = new List<string>();

        public OfmVariableCollection Variables { get; } = new OfmVariableCollection();

        public ActiveFilterType ActiveFilter { get; } = new ActiveFilterType();

        /// <summary>
        /// The text the type-ahead filter searches.
        /// </summary>
        public string SearchText
        {
            get { return string.Join(" ", Name, Description, Author, AnalysisType); }
        }

        /// <summary>
        /// The template's picture, null when the folder has none.
        /// </summary>
        public object Image
        {
            get
            {
                string path = Path.Combine(FolderPath, "image.bmp");
                if (_image == null && File.Exists(path))
                    _image = LoadImage(path);
                return _image;
            }
        }

        private static object LoadImage(string path)
        {
            var bitmap = new BitmapImage();
            bitmap.BeginInit();
            bitmap.CacheOption = BitmapCacheOption.OnLoad;
            bitmap.UriSource = new Uri(path);
            bitmap.EndInit();
            return bitmap;
        }
    }

    /// <summary>
    /// The templates of one catalog folder.
    /// </summary>
    public class OfmTemplates : List<CatalogTemplateItem>
    {
    }
}
