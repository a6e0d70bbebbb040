/*
 * Loads named drawing shapes from compiled XAML resource dictionaries ("stencils") and groups them
 * into palettes described by an XML palette file. At construction, every compiled resource in the
 * stencils assembly is registered under a normalized key (spaces removed, lower case, "&" as
 * "and"). Shape lookups then try several cross-section variants of a stencil name, such as "
 * (QUARTER)", " (HALF)" and " (FULL)", before falling back to the bare name or a Tubing shape.
 * Setting FileName parses the palette file into per-palette icon lists. Those lists, and
 * GetPalettes, turn Icon entries into resource dictionaries of shapes ordered by their Index
 * attribute.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Xml.Linq;
using System.Linq;

using Velroren.Ocean.UI.WellboreSchematic.Stencils.Properties;

namespace Velroren.Ocean.UI.WellboreSchematic.Stencils
{
    /// <summary>
    /// Gives the lambda in GetResourceDictionary a concrete delegate type, which Dispatcher.Invoke
    /// requires.
    /// </summary>
    internal delegate void DelegateNoParam();

    public delegate double GetDefaultItemLengthDelegate(Shape shape);

    /// <summary>
    /// stencil shape loader
    /// </summary>
    public class XamlShapeLoader
    {
        #region fields
        /// <summary>
        /// One palette entry: the stencil and shape names from an Icon element, plus the entry's
        /// position among the distinct shapes of its palette.
        /// </summary>
        public struct IconDetails
        {
            public string StencilName { get; set; }
            public string ShapeName { get; set; }
            public int Index { get; set; }
        }

        /// <summary>
        /// Keyed by NormalizeStencilName output, so "Tubing (HALF)" and "tubing(half)" share one
        /// entry; guarded by lockObject on writes and lookups.
        /// </summary>
        private readonly Dictionary<string, ResourceDictionary> stencils;
        /// <summary>
        /// Stays null until FileName is set, so PaletteDetails must not be enumerated before then.
        /// </summary>
        private Dictionary<string, List<IconDetails>> paletteDetails;
        #endregion

        #region private members

        #region properties

        /// <summary>
        /// Shared by Instance only; the constructor is public, so other instances can exist with
        /// their own stencils but the same static filename.
        /// </summary>
        private static XamlShapeLoader instance;
        #endregion


        #endregion

        #region constructors and initializers
        /// <summary>
        /// Instance
        /// </summary>
        public static XamlShapeLoader Instance
        {
            get
            {
                // Double-checked locking creates one instance; the constructor's RegisterStencil
                // calls lock lockObject again on the same thread, which Monitor allows.
                if (instance == null)
                {
                    lock (lockObject)
                    {
                        if (instance == null)
                        {
                            instance = new XamlShapeLoader();
                        }
                    }
                }

                return instance;
            }
        }

        /// <summary>
        /// initializes a new instance of the <see cref="XamlShapeLoader"/> class.
        /// </summary>
        public XamlShapeLoader()
        {
            stencils = new Dictionary<string, ResourceDictionary>();

            // Any failure while loading or registering the assembly is swallowed, leaving the
            // loader with whatever stencils were registered before the failure.
            try
            {
                RegisterStencilAssembly(Assembly.Load("Velroren.Ocean.UI.WellboreSchematic.Stencils"));
            }
            catch (Exception)
            {
                // Do nothing
            }
        }

        #endregion

        #region properties
        /// <summary>
        /// Gets the stencils.
        /// </summary>
        /// <value>The stencils.</value>
        public IEnumerable<KeyValuePair<string, ResourceDictionary>> Stencils
        {
            get
            {
                // Yields lazily from the live dictionary without the lock, so registering a
                // stencil mid-enumeration makes Dictionary throw InvalidOperationException.
                foreach (var stencil in this.stencils)
                {
                    yield return stencil;
                }
            }
        }

        #endregion

        #region protected methods
        /// <summary>
        /// Registers the stencil.
        /// </summary>
        /// <param name="stencilName">Name of the stencil.</param>
        /// <param name="uri">The URI.</param>
        public virtual void RegisterStencil(string stencilName, Uri uri)
        {
            lock (lockObject)
            {
                // Setting Source makes WPF load the XAML at this point, so a bad URI fails here,
                // before the old entry is removed.
                var dict = new ResourceDictionary();
                dict.Source = uri;
                stencilName = NormalizeStencilName(stencilName);
                // Re-registering a name replaces the earlier dictionary instead of throwing on a
                // duplicate key.
                if (this.stencils.ContainsKey(stencilName))
                {
                    this.stencils.Remove(stencilName);
                }

                this.stencils.Add(stencilName, dict);
            }
        }

        /// <summary>
        /// Registers the stencil assembly.
        /// </summary>
        /// <param name="assembly">The assembly.</param>
        public virtual List<string> RegisterStencilAssembly(Assembly assembly)
        {
            List<string> names = new List<string>();
            string assemblyPrefix = assembly.GetName().Name;
            // "<AssemblyName>.g.resources" is the stream where WPF stores compiled XAML; an
            // assembly without it registers nothing.
            using (Stream stream = assembly.GetManifestResourceStream(assemblyPrefix + ".g.resources"))
            {
                if (stream != null)
                {
                    using (ResourceReader reader = new ResourceReader(stream))
                    {
                        foreach (DictionaryEntry entry in reader)
                        {
                            // Each entry key becomes a stencil name and a pack-style component
                            // URI; for example "tubing(half).baml" gives key "tubing(half)" and
                            // URI "/Asm;component/tubing(half).xaml".
                            string key = NormalizeStencilName(((string)entry.Key).Replace(".baml", ""));
                            RegisterStencil(key, new Uri("/" + assemblyPrefix + ";component/" + key + ".xaml", UriKind.RelativeOrAbsolute));
                        }
                    }
                }
            }

            return names;
        }

        /// <summary>
        /// Gets the shape
        /// </summary>
        /// <param name="stencilName"></param>
        /// <param name="shapeName"></param>
        /// <param name="viewType"></param>
        /// <returns></returns>
        public virtual Shape GetShape(string stencilName, string shapeName, WellboreItemView viewType)
        {
            // The cross-section suffix is removed here because GetShapeInternal adds its own
            // variants; for example "Packers (HALF)" becomes "Packers".
            stencilName = stencilName.Replace(" (QUARTER)", "");
            stencilName = stencilName.Replace(" (HALF)", "");
            stencilName = stencilName.Replace(" (FULL)", "");
            stencilName = stencilName.Trim();
            Shape shape = GetShapeInternal(stencilName, shapeName, viewType);

            // Packer stencils may store a shape with a " Packer" suffix, so "Retrievable" is
            // retried as "Retrievable Packer".
            if (shape == null && stencilName.Contains("Packers"))
            {
                shape = GetShapeInternal(stencilName, shapeName + " Packer", viewType);
            }

            if (shape == null)
            {
                // Last resort is the Tubing shape from the stencil for this view's enum name,
                // which can still be null if that stencil is not registered.
                shape = GetShape("Tubing (" + viewType.ToString() + ")", "Tubing");
            }

            return shape;
        }

        /// <summary>
        /// Gets the shape internal
        /// </summary>
        /// <param name="stencilName"></param>
        /// <param name="shapeName"></param>
        /// <param name="viewType"></param>
        /// <returns></returns>
        private Shape GetShapeInternal(string stencilName, string shapeName, WellboreItemView viewType)
        {
            Shape shape;
            // Cross looks up the bare stencil first; other views first try the view's enum name in
            // parentheses. Both then fall through QUARTER, bare and FULL, stopping at the first
            // hit.
            if (viewType == WellboreItemView.Cross)
            {
                shape = GetShape(stencilName, shapeName);
            }
            else
            {
                shape = GetShape(stencilName + " (" + viewType.ToString() + ")", shapeName);
            }

            if (shape == null)
            {
                shape = GetShape(stencilName + " (QUARTER)", shapeName);
            }

            if (shape == null)
            {
                shape = GetShape(stencilName, shapeName);
            }

            if (shape == null)
            {
                shape = GetShape(stencilName + " (FULL)", shapeName);
            }

            return shape;
        }

        /// <summary>
        /// Normalizes the name of the stencil.
        /// </summary>
        /// <param name="stencilName">Name of the stencil.</param>
        /// <returns></returns>
        private string NormalizeStencilName(string stencilName)
        {
            // For example "Packers & Seals" becomes "packers&seals" and then "packersandseals";
            // spaces go before the "&" swap, so both spellings map to one key.
            stencilName = stencilName.Replace(" ", "").ToLowerInvariant();
            stencilName = stencilName.Replace("&", "and");
            return stencilName;
        }

        /// <summary>
        /// Gets the stencil.
        /// </summary>
        /// <param name="stencilName">Name of the stencil.</param>
        /// <returns>The stencil</returns>
        public virtual ResourceDictionary GetStencil(string stencilName)
        {
            ResourceDictionary result = null;
            // TryGetValue leaves result null for an unknown name.
            this.stencils.TryGetValue(NormalizeStencilName(stencilName), out result);
            return result;
        }

        private static object lockObject = new object();
        /// <summary>
        /// Static, so every instance reads the palette file set last through any instance.
        /// </summary>
        private static string filename;
        /// <summary>
        /// Gets or sets the palette file name.
        /// </summary>
        public virtual string FileName
        {
            get
            {
                return filename;
            }

            set
            {
                filename = value;
                ParsePaletteFile(value);
            }
        }

        private void ParsePaletteFile(string filename)
        {
            paletteDetails = new Dictionary<string, List<IconDetails>>();
            // A missing file leaves an empty palette map rather than null, so PaletteDetails
            // yields nothing.
            if (!File.Exists(filename))
                return;

            XDocument xDoc = XDocument.Load(filename);
            if (xDoc == null)
                return;

            // Icon elements are grouped by their Palette attribute into alphabetical palettes; an
            // Icon without Palette, Stencil or Shape throws NullReferenceException.
            var query = xDoc.Root.Elements("Icon").OrderBy(elem => elem.Attribute("Palette").Value).GroupBy(elem => elem.Attribute("Palette").Value).ToList();
            foreach (var palette in query)
            {
                var shapeNames = new List<string>();
                var shapeDetails = new List<IconDetails>();
                this.paletteDetails.Add(palette.Key, shapeDetails);
                // Index is compared as a string, so "1", "10", "2" sort in that order; entries
                // without Index get "zzz" and sort after entries that have one.
                var query1 = palette.OrderBy(elem => elem.Attribute("Index") != null ? elem.Attribute("Index").Value : "zzz");
                var index = 0;
                foreach (var item in query1)
                {
                    string stencil = item.Attribute("Stencil").Value;
                    string shape = item.Attribute("Shape").Value;
                    // Within one palette only the first entry for a shape name is kept, and the
                    // counter advances only for kept entries, e.g. shapes A, B, A get indexes 0
                    // and 1.
                    if (!shapeNames.Contains(shape))
                    {
                        shapeDetails.Add(new IconDetails { StencilName = stencil, ShapeName = shape, Index = index++ });
                        shapeNames.Add(shape);
                    }
                }
            }
        }

        #endregion

        public ResourceDictionary GetResourceDictionary(List<IconDetails> iconDetails)
        {
            if (iconDetails == null)
                return null;

            ResourceDictionary rd;
            // Locking the list itself serializes concurrent builds from the same IconDetails list.
            lock (iconDetails)
            {
                rd = new ResourceDictionary();
                foreach (var idetail in iconDetails)
                {
                    // Each lookup runs synchronously through the calling thread's dispatcher at
                    // ContextIdle priority before the loop continues.
                    Dispatcher.CurrentDispatcher.Invoke(DispatcherPriority.ContextIdle, new DelegateNoParam(() =>
                    {
                        // Resolved through the cross-section variants, so the stored StencilName
                        // may carry any view suffix or none.
                        Shape s = GetShapeByView(idetail.StencilName, idetail.ShapeName);
                        if (s == null)
                            return;

                        s.Index = idetail.Index;           // 2019/03/05 - use the index in the file rather than the count order
                        // The dictionary is keyed by the resolved shape's Name; a second entry
                        // resolving to the same name is dropped.
                        if (rd.Contains(s.Name))
                            return;

                        rd.Add(s.Name, s);
                    })
                    );
                }
            }
            return rd;
        }
        /// <summary>
        /// GetPalettes
        /// </summary>
        /// <returns></returns>
        public virtual List<Stencil> GetPalettes()
        {
            var palettes = new List<Stencil>();

            // Reads the file on every call instead of using paletteDetails, so it reflects the
            // file's current contents.
            if (File.Exists(filename))
            {
                XDocument xDoc = XDocument.Load(filename);
                if (xDoc != null)
                {
                    // 2019/03/05 - we need to group by Palette attribute 
                    // because some palettes repeat ShapeName for different cross sections
                    var query = xDoc.Root.Elements("Icon").OrderBy(elem => elem.Attribute("Palette").Value).GroupBy(elem => elem.Attribute("Palette").Value).ToList();
                    foreach (var palette in query)
                    {
                        var paletteRd = new ResourceDictionary();
                        var query1 = palette.OrderBy(elem => elem.Attribute("Index") != null ? elem.Attribute("Index").Value : "zzz");
                        var index = 0;
                        foreach (var item in query1)
                        {
                            Shape shape = GetShapeByView(item.Attribute("Stencil").Value, item.Attribute("Shape").Value);
                            // Unlike ParsePaletteFile, duplicates are judged by the resolved
                            // shape's Name and the counter skips unresolved entries; for Icons X
                            // (missing), Y and Z, Y gets 0 and Z gets 1.
                            if (shape != null)
                            {
                                if (!paletteRd.Contains(shape.Name))
                                {
                                    shape.Index = index; // 2019/03/05 - use the index in the file rather than the count order
                                    index++;
                                    paletteRd.Add(shape.Name, shape);
                                }
                            }
                        }

                        // Each palette becomes a Stencil named by its Palette attribute value.
                        Stencil stencil = new Stencil(palette.Key, paletteRd);

                        palettes.Add(stencil);
                    }
                }
            }

            return palettes;
        }

        public IEnumerable<KeyValuePair<string, List<IconDetails>>> PaletteDetails
        {
            get
            {
                // Throws NullReferenceException if FileName has never been set, because
                // paletteDetails is then null.
                foreach (var stencil in this.paletteDetails)
                {
                    yield return stencil;
                }
            }
        }

        private Shape GetShapeByView(string stencilName, string shapeName)
        {
            // The order sets preference: a quarter-section shape wins over half and full when
            // several exist.
            string[] views = new string[] { "QUARTER", "HALF", "FULL" };

            // Any parenthesized suffix is removed first, so "Tubing (FULL)" is tried as "Tubing
            // (QUARTER)" before "Tubing (FULL)".
            stencilName = ParseStencilName(stencilName);
            Shape shape = null;

            foreach (var view in views)
            {
                shape = GetShape(stencilName + " (" + view + ")", shapeName);
                if (shape != null)
                    break;
            }

            if (shape == null)
            {
                shape = GetShape(stencilName, shapeName);
            }

            return shape;
        }

        private static int CompareShapeIndex(Shape x, Shape y)
        {
            // Reloads the palette file on each comparison and returns -2 when the file is missing.
            if (File.Exists(filename))
            {
                XDocument xlDoc = XDocument.Load(filename);
                if (xlDoc != null)
                {
                    // Matches Icons by suffix-free stencil name and shape name; with several
                    // matches, the last one's Index wins.
                    var xQuery = xlDoc.Root.Elements("Icon").Where(elem => ParseStencilName(elem.Attribute("Stencil").Value) == ParseStencilName(x.StencilName) && elem.Attribute("Shape").Value == x.Name);
                    string xIndex = "zzz";
                    foreach (var item in xQuery)
                    {
                        xIndex = item.Attribute("Index") == null ? "zzz" : item.Attribute("Index").Value;
                    }
                    // A blank Index is treated like a missing one, so such shapes sort with the
                    // "zzz" group.
                    if (xIndex.Trim() == string.Empty)
                        xIndex = "zzz";

                    var yQuery = xlDoc.Root.Elements("Icon").Where(elem => ParseStencilName(elem.Attribute("Stencil").Value) == ParseStencilName(y.StencilName) && elem.Attribute("Shape").Value == y.Name);
                    string yIndex = "zzz";
                    foreach (var item in yQuery)
                    {
                        yIndex = item.Attribute("Index") == null ? "zzz" : item.Attribute("Index").Value;
                    }
                    if (yIndex.Trim() == string.Empty)
                        yIndex = "zzz";

                    // Plain string comparison, so "10" sorts before "2".
                    return xIndex.CompareTo(yIndex);
                }
            }

            return -2;
        }

        private static string ParseStencilName(string stencilName)
        {
            string result = stencilName;

            int index = stencilName.IndexOf("(");
            // Only a "(" after the first character counts, so "Tubing (HALF)" gives "Tubing" while
            // "(HALF)" stays unchanged.
            if (index > 0)
            {
                result = stencilName.Substring(0, index).Trim();
            }

            return result;
        }
        /// <summary>
        /// Gets a shape by name.
        /// </summary>
        /// <param name="stencilName">Name of the stencil.</param>
        /// <param name="shapeName">Name of the shape.</param>
        /// <returns>A shape</returns>
        private Shape GetShape(string stencilName, string shapeName)
        {
            lock (lockObject)
            {
                var stencil = GetStencil(stencilName);

                if (stencil != null)
                {

                    // When the stencil merges other dictionaries, only those are searched and the
                    // first match is returned; otherwise the stencil itself is searched.
                    if (stencil.MergedDictionaries.Count > 0)
                    {
                        foreach (var group in stencil.MergedDictionaries)
                        {
                            // Resource keys combine the stencil name as given (not normalized) and
                            // the trimmed shape name, e.g. "Tubing (HALF)/Tubing".
                            // Path.GetFileNameWithoutExtension also drops any text after the last
                            // dot.
                            Shape shape = group[Path.GetFileNameWithoutExtension(stencilName) + "/" + shapeName.Trim()] as Shape;
                            if (shape != null)
                            {
                                return shape;
                            }
                        }
                    }
                    else
                    {
                        Shape foundShape = stencil[Path.GetFileNameWithoutExtension(stencilName) + "/" + shapeName.Trim()] as Shape;
                        return foundShape;
                    }
                }
            }
            return null;
        }
    }

}
