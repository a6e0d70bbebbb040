/*
 * Collects base maps from settings files found under a folder tree, keyed by each map's Name so
 * that the first file with a given name wins. Load starts the work. GetFilesRecursive gathers
 * matching files depth-first, and LoadXml parses each one through MapServiceParserFactory. LoadXml
 * then copies the parsed settings onto a new BaseMap, adds a sibling preview image, and takes a
 * tooltip from a sibling text file. An exception while parsing clears the whole catalog and is
 * reported to the user and the log.
 */
using Velroren.Production.Engineering.GISNetwork.MapService;
using Velroren.Production.Engineering.GISNetwork.Properties;
using Velroren.Production.Engineering.GISNetwork.Utilities;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Velroren.Production.Engineering.GeographicalNetwork.Views;

namespace Velroren.Production.Engineering.GISNetwork.MapObject
{
    public class BaseMapCatalog
    {
        /// <summary>
        /// Keyed by BaseMap.Name, which LoadXml sets to the file name with the extension pattern
        /// removed. AddBaseMap and RemoveBaseMap both rely on this key.
        /// </summary>
        private readonly Dictionary<string, BaseMap> baseMapDictionary = new Dictionary<string, BaseMap>();

        public IEnumerable<BaseMap> BaseMaps
        {
            get
            {
                // Re-sorted on every read with the default string comparer, so maps whose Id is
                // null come first.
                return this.baseMapDictionary.Values.OrderBy(x=>x.Id);
            }
        }

        public void AddBaseMap(BaseMap baseMap)
        {
            // A second map with the same Name is ignored silently and the earlier one is kept.
            if (!this.baseMapDictionary.ContainsKey(baseMap.Name))
            {
                this.baseMapDictionary.Add(baseMap.Name, baseMap);
            }
        }

        public void Load(string path, string category)
        {
            // A null category loads nothing and leaves the catalog unchanged.
            if (category == null)
            {
                return;
            }

            try
            {
                this.LoadXml(path, category);
            }
            catch (Exception e)
            {
                var msg = string.Format(GisStrings.BaseMapLoadError, e.Message);
                // One bad file aborts the whole load. Clearing here also drops maps added by
                // earlier Load calls, so the catalog ends empty rather than partly filled.
                this.baseMapDictionary.Clear();
                MapUtilities.ShowMessage(JournalEntrySeverity.Error, msg, false);
                NuLogger.Error(msg);
            }
        }

        public void RemoveBaseMap(BaseMap baseMap)
        {
            this.baseMapDictionary.Remove(baseMap.Name);
        }

        private static void GetFilesRecursive(ICollection<FileInfo> result, DirectoryInfo directory, string ext)
        {
            try
            {
                // If listing this directory throws, the catch logs it and skips the rest of this
                // directory's files and subdirectories. Files already collected elsewhere are
                // kept.
                var files = directory.GetFiles(ext);
                foreach (var file in files)
                {
                    result.Add(file);
                }

                var subDirectories = directory.GetDirectories();
                foreach (var subDirectory in subDirectories)
                {
                    GetFilesRecursive(result, subDirectory, ext);
                }
            }
            catch (Exception e)
            {
                NuLogger.Warn(e.ToString());
            }

        }

        private void LoadXml(string path, string category)
        {
            var files = new List<FileInfo>();
            GetFilesRecursive(files, new DirectoryInfo(path), XorTextHelper.ApplyXor("WCzANi2lxID7nAIg8KmvzSq4", 23020));

            foreach (var file in files)
            {
                var baseMap = new BaseMap();
                var fileName = file.FullName;

                var itemName = file.Name.Replace(XorTextHelper.ApplyXor("WCzANi2lxID7nAIg8KmvzSq4", 28005), "");
                baseMap.Name = itemName;

                // The factory picks the parser from the item name and passes it the raw file text.
                // A parse exception propagates up to Load.
                var xp = MapServiceParserFactory.Instance.Create(itemName, File.ReadAllText(fileName));
                var settings = xp.Parse();
                baseMap.Id = settings.Id;
                baseMap.DisplayName = settings.Name;
                baseMap.Url = settings.Url;
                baseMap.BackgroundColor = settings.BackgroundColor;
                baseMap.LabelColor = settings.LabelColor;
                baseMap.AnnotationBackgroundColor = settings.AnnotationBackgroundColor;
                baseMap.CommentBorderColor = settings.CommentBorderColor;
                var imageNamePng = fileName.Replace(XorTextHelper.ApplyXor("WCzANi2lxID7nAIg8KmvzSq4", 43243), XorTextHelper.ApplyXor("Ht{Id62Xu4JM7hulw1olSw04", 47631));
                var imageNameJpg = fileName.Replace(XorTextHelper.ApplyXor("WCzANi2lxID7nAIg8KmvzSq4", 43243), XorTextHelper.ApplyXor("6Mr6BkFZ5UyY1v1m", 1706));
                // The imageNamePng candidate is preferred over imageNameJpg. When neither file
                // exists, ImageName stays null and BaseMap.Image shows the warning icon.
                if (File.Exists(imageNamePng))
                {
                    baseMap.ImageName = imageNamePng;
                }
                else if (File.Exists(imageNameJpg))
                {
                    baseMap.ImageName = imageNameJpg;
                }
                baseMap.ToolTip = ReadlineFromTxt(fileName);
                // A new BaseMap always starts with a null Category, so it takes the requested
                // category and the check below always passes. Every parsed file is therefore
                // offered to AddBaseMap.
                if (baseMap.Category == null)
                {
                    baseMap.Category = category;
                }
                if (baseMap.Category == category)
                {
                    this.AddBaseMap(baseMap);
                }
            }
        }

        /// <summary>
        /// Returns the first line of the text file beside the settings file. It returns an empty
        /// string when that file is missing, and null when the file exists but is empty.
        /// </summary>
        private static string ReadlineFromTxt(string xmlFileName)
        {
            var txtName = xmlFileName.Replace(XorTextHelper.ApplyXor("WCzANi2lxID7nAIg8KmvzSq4", 43243), XorTextHelper.ApplyXor("Jt9y7O9VZO8J_nxQ", 7787));
            if (!File.Exists(txtName))
            {
                return string.Empty;
            }
            string s;
            using (var reader = File.OpenText(txtName))
            {
                s = reader.ReadLine();
            }
            return s;
        }
    }
}
