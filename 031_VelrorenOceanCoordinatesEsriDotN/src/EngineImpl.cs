using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml;
using ESRI.ArcGIS.PE;
using Velroren.Ocean.Basics;
using Velroren.Ocean.Coordinates.Internal;
using Velroren.Ocean.Geometry;
using Velroren.Ocean.Units;

namespace Velroren.Ocean.Coordinates.EsriDotNetEngine
{
    /// <summary>
    /// This interface provides a faithful implementation of the generic interfaces for ESRI coordinate
    /// transformations using version 9.3.1 of the 'dot net' product.  In ESRI language, a CS is a coordinate reference
    /// system, a CT is a simple coordinate transformation, and a COM_CT is a compound coordinate transformation.  
    /// The ESRI products support late and early binding coordinate reference systems and simple and compound coordinate transformations.  
    /// </summary>
    internal class EngineImpl : IEngine, ICoordinateService
    {
        #region Private fields

        private System.Collections.Hashtable m_CrsLookup = new System.Collections.Hashtable();
        private System.Collections.Hashtable m_FactoryCrsLookup = new System.Collections.Hashtable();
        private System.Collections.Hashtable m_TransformLookup = new System.Collections.Hashtable();
        private System.Collections.Hashtable m_AreaLookup = new System.Collections.Hashtable();
        private Dictionary<string, string> m_EsriToOsddDict = new Dictionary<string, string>();

        private Dictionary<string, IArea> m_EsriAreas = null;

        /// <summary>
        /// m_Name
        /// </summary>
        private string m_Name;
        private ICoordinateService m_CoordinateService;
        private ISwapService m_SwapService;
        private ICatalogService m_CatalogService;
        private IUnitCatalog m_UnitCatalog;
        private string m_EsriHome;
        private bool m_MadeTransformsCatalog = false;
        private bool m_MadeCoordinateSystemsCatalog = false;
        private bool m_NowMakingCatalogs = false;
        private ICoordinateReferenceSystem m_Wgs84= null;

        /// <summary>
        /// The WGS84 coordinate system we'll use while making an 'ESRI' alignment 
        /// coordinatereference system.
        /// </summary>
        internal ICoordinateReferenceSystem Wgs84
        {
            get
            {
                // The lookup is retried on every read until it succeeds, because a failed lookup
                // leaves the field null.
                if (m_Wgs84 == null)
                {
                    this.GetCoordinateReferenceSystem("ESRI: 4326", out m_Wgs84);
                }
                return m_Wgs84;
            }
        }

        /// <summary>
        /// Build up metadata items for ESRI useful areas.
        /// </summary>
        private void BuildEsriAreaDictionary()
        {
            // The embedded list is parsed once. Later calls reuse the dictionary even if it ended
            // up empty.
            if (m_EsriAreas == null)
            {
                m_EsriAreas = new Dictionary<string, IArea>();

                // Read the embedded metadata file.
                Stream manifestResourceStream = Assembly.GetExecutingAssembly().GetManifestResourceStream("Velroren.Ocean.Coordinates.EsriDotNetEngine.MetadataList.txt");
                // The resource is read as ISO-8859-1, so accented names in it decode as single
                // bytes.
                Encoding iso_8859_1 = Encoding.GetEncoding("iso-8859-1");
                StreamReader sr = new StreamReader(manifestResourceStream, iso_8859_1);
                IFormatProvider iFormat = CultureInfo.InvariantCulture;
                NumberStyles numberStyle = NumberStyles.Any;

                while (!sr.EndOfStream)
                {
                    string[] metadataItem = sr.ReadLine().Split(new char[] { '|' });
                    // A usable line needs at least eight '|' fields; shorter lines are skipped.
                    if (metadataItem.Length > 7)
                    {
                        string textCode = metadataItem[0];
                        // Double quotes are replaced with blanks and then trimmed, so a quoted key
                        // matches its bare form.
                        string key = metadataItem[1].Replace(@"""", " ").Trim();
                        string numericCode = metadataItem[2];
                        string name = metadataItem[3].Replace(@"""", " ").Trim();
                        double westLon, eastLon, minLat, maxLat;
                        // Bounds are parsed with the invariant culture. A line is dropped if any
                        // of the four numbers fails to parse.
                        if (double.TryParse(metadataItem[4], numberStyle, iFormat, out westLon) && double.TryParse(metadataItem[5], numberStyle, iFormat, out eastLon)
                            && double.TryParse(metadataItem[6], numberStyle, iFormat, out minLat) && double.TryParse(metadataItem[7], numberStyle, iFormat, out maxLat))
                        {
                            string description = "ESRI's " + name + " code: " + numericCode;
                            AuthorityCode authorityCode = new AuthorityCode(WellKnownAuthorities.ESRI, numericCode);
                            SphericalBox2 bbox = new SphericalBox2(westLon, eastLon, minLat, maxLat);
                            // Creating an area uses Wgs84, which may trigger a lookup and the
                            // whole coordinate-system catalog build on first use.
                            AreaImpl area = AreaImpl.Create(name, description, authorityCode, bbox, Wgs84, this);
                            // Each area is filed under both its key and its text code.
                            // Dictionary.Add throws if either key already exists, including when a
                            // key equals a text code on another line.
                            m_EsriAreas.Add(key, area);
                            m_EsriAreas.Add(textCode, area);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Is some input an Xml string.
        /// </summary>
        /// <param name="str">the suspect</param>
        /// <returns>whether the suspect is Xml.</returns>
        private bool IsXml(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return false;
            }
            // This is a substring test. Any text containing these fragments is treated as XML and
            // then either parses or fails with a tag error.
            return str.Contains("CoordinateReferenceSystem>") || str.Contains("<ISimpleTransform");
        }

        /// <summary>
        /// Is some input a wkt string in American format.
        /// </summary>
        /// <param name="wkt">the suspect</param>
        /// <returns>whether the suspect is wkt.</returns>
        private bool IsWkt(string wkt)
        {
            if (string.IsNullOrEmpty(wkt))
            {
                return false;
            }
            // This test is case-sensitive and uses substrings, so lower-case keywords are not
            // treated as WKT.
            if (wkt.Contains("PROJCS") || wkt.Contains("GEOGCS") || wkt.Contains("GEOCCS") || wkt.Contains("VERTCS") || wkt.Contains("COMPD_CS"))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Get a coordinate system by ESRI key.
        /// </summary>
        /// <param name="key">An ESRI unique key.</param>
        /// <returns>The coordinate system.</returns>
        internal ICoordinateReferenceSystem GetCoordinateReferenceSystemByKey(string key)
        {
            // Factory entries win over cached ones with the same key. Otherwise the first cached
            // entry is returned.
            if (m_FactoryCrsLookup.ContainsKey(key))
            {
                return m_FactoryCrsLookup[key] as ICoordinateReferenceSystem;
            }
            List<ICoordinateReferenceSystem> crsList = m_CrsLookup[key] as List<ICoordinateReferenceSystem>;
            if (crsList != null && crsList.Count > 0)
            {
                return crsList[0];
            }

            return null;
        }

        /// <summary>
        /// Get a list of coordinates systems by ESRI key.
        /// If there is not yet such a collection, make an empty one.
        /// </summary>
        /// <param name="key">An unique ESRI key.</param>
        /// <returns>all the coordinates system(S) with the given key.</returns>
        internal List<ICoordinateReferenceSystem> GetCoordinateReferenceSystems(string key)
        {
            List<ICoordinateReferenceSystem> list = m_CrsLookup[key] as List<ICoordinateReferenceSystem>;
            if (list == null)
            {
                list = new List<ICoordinateReferenceSystem>();
                // An empty list is stored for every key queried, so plain lookups through this
                // method also grow the table.
                m_CrsLookup[key] = list;
            }
            return list;
        }

        /// <summary>
        /// Get a list of transforms by ESRI key, 
        /// make an 'empty' one if need be.
        /// </summary>
        /// <param name="key">An unique ESRI key.</param>
        /// <returns>the list of all options for that key.</returns>
        private List<ICartographicTransform> GetCartographicTransforms(string key)
        {
            List<ICartographicTransform> list = m_TransformLookup[key] as List<ICartographicTransform>;
            if (list == null)
            {
                list = new List<ICartographicTransform>();
                m_TransformLookup[key] = list;
            }
            return list;
        }

        /// <summary>
        /// Get a 'first' transform by key.
        /// </summary>
        /// <param name="key">An unique ESRI key.</param>
        /// <returns>the first element at that key.</returns>
        internal ICartographicTransform GetCartographicTransformByKey(string key)
        {
            List<ICartographicTransform> csList = m_TransformLookup[key] as List<ICartographicTransform>;
            if (csList != null && csList.Count > 0)
            {
                return csList[0];
            }
            return null;
        }

        /// <summary>
        /// Get an 'area of use' by key.
        /// </summary>
        /// <param name="key">An unique ESRI key.</param>
        /// <returns>the element with that key.</returns>
        private IArea GetAreaByKey(string key)
        {
            if ( string.IsNullOrEmpty(key))
            { 
                return null;
            }
            // Areas created locally take precedence over the embedded list.
            List<IArea> csList = m_AreaLookup[key] as List<IArea>;
            if (csList != null && csList.Count > 0)
            {
                return  csList[0];
            }

            // The embedded list is loaded only on the first miss.
            this.BuildEsriAreaDictionary();
            if (m_EsriAreas != null && m_EsriAreas.ContainsKey(key))
            {
                return m_EsriAreas[key];
            }
            return null;
        }

        /// <summary>
        /// Get a 'list' of areas 
        /// make an 'empty' one if need be.
        /// </summary>
        /// <param name="area"></param>
        /// <returns></returns>
        private List<IArea> GetAreas(IArea area)
        {
            string key = MakeKey(area);
            List<IArea> list = m_AreaLookup[key] as List<IArea>;
            if (list == null)
            {
                list = new List<IArea>();
                m_AreaLookup[key] = list;
            }
            return list;
        }

        /// <summary>
        /// Get a 'list' of cartographic transforms 
        /// make an 'empty' one if need be.
        /// </summary>
        /// <param name="transform"></param>
        /// <returns></returns>
        private List<ICartographicTransform> GetCartographicTransforms(ICartographicTransform transform)
        {
            string key = MakeKey(transform);
            return GetCartographicTransforms(key);
        }

        /// <summary>
        /// Get a 'list' of coordinate reference systems (one will not exist) 
        /// make an 'empty' one if need be.
        /// </summary>
        /// <param name="crs"></param>
        /// <returns></returns>
        private List<ICoordinateReferenceSystem> GetCoordinateReferenceSystems(ICoordinateReferenceSystem crs)
        {
            string key = MakeKey(crs);
            return GetCoordinateReferenceSystems(key);
        }

        /// <summary>
        /// Create an element of type COORDINATE_REFERENCESYSTEM.
        /// The argument must be the element with the COORDINATE_REFERENCESYSTEM tag.
        /// Unlike other Make- steps, each instance is assumed to be anew from XmL.
        /// </summary>
        /// <param name="element">The incoming instruction in Xml.</param>
        /// <param name="compoundcrs">The result side effect.</param>
        /// <returns>All done OK?</returns>
        internal ReturnStatus CreateCompoundCoordinateReferenceSystem(XmlElement element, out ICompoundCoordinateReferenceSystem compoundcrs)
        {
            this.MakeCoordinateSystemsCatalog();
            compoundcrs = null;

            CompoundCoordinateReferenceSystemImpl crs = null;
            ReturnStatus status = CompoundCoordinateReferenceSystemImpl.Create(element, this, out crs);
            if (!status.IsOk())
            {
                return status;
            }

            // Existing compound systems are found by Equals within the key's bucket, and a match
            // is returned with a Warning.
            List<ICoordinateReferenceSystem> csList = this.GetCoordinateReferenceSystems(crs);
            foreach (ICoordinateReferenceSystem alt in csList)
            {
                if (alt.Equals(crs))
                {
                    // An equal entry of a different kind is passed over, and scanning continues.
                    compoundcrs = alt as ICompoundCoordinateReferenceSystem;
                    if (compoundcrs != null)
                    {
                        return new ReturnStatus(ReturnStatusCode.Warning, @"Returning existing coordinate system: " + alt.Name);
                    }
                }
            }
            // A new compound system is marked user-defined, so Remove accepts it.
            crs.UserDefined = true;
            csList.Add(crs);
            compoundcrs = crs;

            string key = crs.Name;
            // The system is also filed under its name so that a name lookup finds it. Removing it
            // by key leaves this name entry in place.
            csList = this.GetCoordinateReferenceSystems(key);
            csList.Add(crs);
            return new ReturnStatus(ReturnStatusCode.Ok, @"Made a new 'early bound' coordinate system: " + crs.Name);
        }

        /// <summary>
        /// Create an element of type EARLY_BOUND_CRS.
        /// The argument must be the element with the EARLY_BOUND_CRS tag.
        /// Unlike other Make- steps, each instance is assumed to be anew from XmL.
        /// </summary>
        /// <param name="element">The incoming instruction in Xml.</param>
        /// <param name="ebcrs">The result side effect.</param>
        /// <returns>All done OK?</returns>
        internal ReturnStatus CreateEarlyBoundCoordinateReferenceSystem(XmlElement element, out IEarlyBoundCoordinateReferenceSystem ebcrs)
        {
            this.MakeCoordinateSystemsCatalog();
            EarlyBoundCoordinateReferenceSystemImpl temp = null;
            ReturnStatus status = EarlyBoundCoordinateReferenceSystemImpl.Create(element, this, out temp);
            ebcrs = temp;
            return status;
        }

        /// <summary>
        /// Create an element of type LATE_BOUND_CRS.
        /// The argument must be the element with the LATE_BOUND_CRS tag.
        /// Unlike other Make- steps, each instance is assumed to be new from XmL.
        /// </summary>
        /// <param name="element">The incoming instruction in Xml.</param>
        /// <param name="lbcrs">The result side effect.</param>
        /// <returns>All done OK?</returns>
        internal ReturnStatus CreateLateBoundCoordinateReferenceSystem(XmlElement element, out ILateBoundCoordinateReferenceSystem lbcrs)
        {
            this.MakeCoordinateSystemsCatalog();
            lbcrs = null;
            LateBoundCoordinateReferenceSystemImpl crs = null;

            ReturnStatus status = LateBoundCoordinateReferenceSystemImpl.Create(element, this, out crs);
            if (status.IsError())
            {
                return status;
            }

            List<ICoordinateReferenceSystem> csList = this.GetCoordinateReferenceSystems(crs);
            foreach (ICoordinateReferenceSystem alt in csList)
            {
                if (alt.Equals(crs))
                {
                    lbcrs = alt as ILateBoundCoordinateReferenceSystem;
                    if (lbcrs != null)
                    {
                        return new ReturnStatus(ReturnStatusCode.Warning, @"Returning existing coordinate system: " + alt.Name);
                    }
                }
            }

            // Late-bound systems from XML are not user-defined, so Remove refuses them.
            crs.UserDefined = false;
            csList.Add(crs);
            lbcrs = crs;
            return new ReturnStatus(ReturnStatusCode.Ok, @"Made a new 'late bound' coordinate system: " + crs.Name);
        }

        /// <summary>
        /// Make all references to items in the the factory catalog.  Note: 
        /// this is an internal routine, and is not intended to be called by applications.
        /// </summary>
        /// <returns>Indication of problems, if any.</returns>
        internal ReturnStatus MakeFactoryCatalogs()
        {
            // This is true if either catalog already exists, so a partial earlier build still
            // returns a Warning even though the missing catalog is built now.
            bool both = m_MadeCoordinateSystemsCatalog || m_MadeTransformsCatalog;
            this.MakeCoordinateSystemsCatalog();
            this.MakeTransformsCatalog();
            if (both)
            {
                return new ReturnStatus(ReturnStatusCode.Warning, @"Already made some factory catalogs.");
            }
            return new ReturnStatus(ReturnStatusCode.Ok, @"MadeFactoryCatalogs");
        }

        /// <summary>
        /// Create an element of type CARTOGRAPHIC_TRANSFORM or GEOGRAPHIC_TRANSFORM.
        /// The given XmL element must be COORDINATE_TRANSFORMATION.
        /// Unlike other Make- steps, each instance is assumed to be anew from XmL.
        /// </summary>
        /// <param name="element">XmL.</param>
        /// <param name="simpleTransform">The result.</param>
        /// <returns>All done OK?</returns>
        internal ReturnStatus CreateSimpleTransform(XmlElement element, out ISimpleTransform simpleTransform)
        {
            this.MakeTransformsCatalog();
            simpleTransform = null;

            SimpleTransformImpl simpletransform;
            ReturnStatus status = SimpleTransformImpl.Create(element, this.m_CoordinateService, this, out simpletransform);
            if (status.IsError())
            {
                return status;
            }

            List<ICartographicTransform> ctList = this.GetCartographicTransforms(simpletransform);
            foreach (ICartographicTransform alt in ctList)
            {
                if (alt.Equals(simpletransform))
                {
                    simpleTransform = alt as ISimpleTransform;
                    return new ReturnStatus(ReturnStatusCode.Warning, @"Returning existing transform: " + alt.Name);
                }
            }
            ctList.Add(simpletransform);
            simpleTransform = simpletransform;
            return new ReturnStatus(ReturnStatusCode.Ok, @"Made a new cartographic transformation: " + simpleTransform.Name);
        }

        /// <summary>
        /// Create an element of type COMPOUND_TRANSFORM.
        /// The given Xml element must be of  type COMPOUND_COORDINATE_TRANSFORMATION.
        /// Unlike other Make- steps, each instance is assumed to be anew from XmL.
        /// </summary>
        /// <param name="element">The instruction in Xml.</param>
        /// <param name="compoundTransform">The result side effect.</param>
        /// <returns>was the operation successful.</returns>
        internal ReturnStatus CreateCompoundTransform(XmlElement element, out ICompoundTransform compoundTransform)
        {
            compoundTransform = null;
            this.MakeTransformsCatalog();
            this.MakeTransformsCatalog();
            compoundTransform = null;

            CompoundTransformImpl geographicTransform;
            ReturnStatus status = CompoundTransformImpl.Create( element, this.m_CoordinateService, this, out geographicTransform);
            if (status.IsError())
            {
                return status;
            }
            List<ICartographicTransform> ctList = this.GetCartographicTransforms(geographicTransform);
            foreach (ICartographicTransform alt in ctList)
            {
                if (alt.Equals(geographicTransform))
                {
                    compoundTransform = alt as ICompoundTransform;
                    return new ReturnStatus(ReturnStatusCode.Warning, @"Returning existing transform: " + alt.Name);
                }
            }
            ctList.Add(geographicTransform);
            compoundTransform = geographicTransform;
            return new ReturnStatus(ReturnStatusCode.Ok, @"Made new a geographic transformation: " + compoundTransform.Name);

        }

        /// <summary>
        /// Create a 'late bound' coordinate system.
        /// </summary>
        /// <param name="factoryCode">The unique ESRI numeric code.</param>
        /// <param name="lbcrs">The result of the operation.</param>
        /// <returns>was the operation successful.</returns>
        internal ReturnStatus CreateLateBoundCoordinateReferenceSystem(int factoryCode, out ILateBoundCoordinateReferenceSystem lbcrs)
        {
            this.MakeCoordinateSystemsCatalog();
            lbcrs = null;

            LateBoundCoordinateReferenceSystemImpl crs = new LateBoundCoordinateReferenceSystemImpl(factoryCode, this);
            // Only an Ok status is accepted. A Warning from the constructor also counts as failure
            // here.
            if (crs.Status != ReturnStatusCode.Ok)
            {
                return new ReturnStatus(crs.Status, @"Failed to make a new 'late bound' coordinate system from code: " + factoryCode);
            }

            List<ICoordinateReferenceSystem> csList = this.GetCoordinateReferenceSystems(crs);
            foreach (ICoordinateReferenceSystem alt in csList)
            {
                if (alt.Equals(crs))
                {
                    lbcrs = alt as ILateBoundCoordinateReferenceSystem;
                    if (lbcrs != null)
                    {
                        return new ReturnStatus(ReturnStatusCode.Warning, @"Returning existing coordinate system: " + alt.Name);
                    }
                }
            }
            // Factory systems are never user-defined.
            crs.UserDefined = false;
            csList.Add(crs);
            CoordinateReferenceSystemImpl.AddFactoryCoordSys(factoryCode, crs);
            lbcrs = crs;
            return new ReturnStatus(ReturnStatusCode.Ok, @"Made a new 'late bound' coordinate system: " + crs.Name);
        }

        /// <summary>
        /// Set an unique ESRI key, returning a new string.
        /// </summary>
        /// <param name="area">The item to get the unique key for.</param>
        /// <returns>the unique key.</returns>
        private string MakeKey(IArea area)
        {
            if (area == null) 
            { 
                // All null items share the literal key "null".
                return "null";
            }
            // A defined authority code is the key; otherwise the name is. Two systems without a
            // code and with the same name therefore share a bucket and are told apart by Equals.
            if (area.AuthorityCode.IsDefined)
            {
                return area.AuthorityCode.GetTextualRepresentation();
            }
            return area.Name;
        }

        /// <summary>
        /// Set an unique ESRI key returning a new string.
        /// </summary>
        /// <param name="crs">The item to get the unique key for.</param>
        /// <returns>the unique key.</returns>
        private string MakeKey(ICoordinateReferenceSystem crs)
        {
            if (crs == null) 
            { 
                return "null"; 
            }
            if (crs.AuthorityCode.IsDefined)
            {
                return crs.AuthorityCode.GetTextualRepresentation();
            }
            return crs.Name;
        }

        /// <summary>
        /// Set an unique ESRI key returning a new string.
        /// </summary>
        /// <param name="transform">The item to get the unique key for.</param>
        /// <returns>the unique key.</returns>
        private string MakeKey(ICartographicTransform transform)
        {
            if (transform == null) 
            { 
                return "null"; 
            }
            if (transform.AuthorityCode.IsDefined)
            {
                return transform.AuthorityCode.GetTextualRepresentation();
            }
            return transform.Name;
        }

        /// <summary>
        /// Lazily make up the coordinate system catalog.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1804:RemoveUnusedLocals", MessageId = "code", Justification = "Review_A_Ignore: Method to make upto date catalogs.")]
        private void MakeCoordinateSystemsCatalog()
        {
            if (!m_MadeCoordinateSystemsCatalog)
            {
                // The flag is set before any work starts. CreateLateBoundCoordinateReferenceSystem
                // calls back into this method, and the early flag is what stops that call from
                // starting the build again.
                m_MadeCoordinateSystemsCatalog = true;
                // While this is true, the string-based late-bound creation skips its status and
                // unit checks, so factory entries with partial definitions are still catalogued.
                m_NowMakingCatalogs = true;

                // Projected codes are loaded first, then geographic codes, then ECEF codes. A
                // later entry with the same key or name replaces an earlier one in
                // m_FactoryCrsLookup.
                int[] codes = CoordinateReferenceSystemImpl.GetProjectedFactoryCodes();
                for (int i = 0; i < codes.Length; i++)
                {
                    ILateBoundCoordinateReferenceSystem crs = null;
                    // A failed code leaves crs null and is skipped. The status is dropped on
                    // purpose, so one bad code does not stop the rest of the catalog.
                    this.CreateLateBoundCoordinateReferenceSystem(codes[i], out crs);

                    if (crs != null)
                    {
                        string key = this.MakeKey(crs);
                        // Each factory system is stored under its authority key and also under its
                        // name, so lookups by either form find it.
                        m_FactoryCrsLookup[this.MakeKey(crs)] = crs;
                        m_FactoryCrsLookup[crs.Name] = crs;
                    }
                }

                codes = CoordinateReferenceSystemImpl.GetGeographicFactoryCodes();
                for (int i = 0; i < codes.Length; i++)
                {
                    ILateBoundCoordinateReferenceSystem crs = null;
                    this.CreateLateBoundCoordinateReferenceSystem(codes[i], out crs);

                    if (crs != null)
                    {
                        string key = this.MakeKey(crs);
                        m_FactoryCrsLookup[this.MakeKey(crs)] = crs;
                        m_FactoryCrsLookup[crs.Name] = crs;
                    }
                }
                codes = EcefSystem.GetEcefCodes();
                foreach (int t in codes)
                {
                    ILateBoundCoordinateReferenceSystem crs = null;
                    this.CreateLateBoundCoordinateReferenceSystem(t, out crs);
                    if (crs != null)
                    {
                        string key = this.MakeKey(crs);
                        // ECEF systems are stored only under their authority key, not under their
                        // name.
                        m_FactoryCrsLookup[this.MakeKey(crs)] = crs;
                    }
                }
                // Cleared only after all three loops. An exception inside a loop would leave it
                // set and keep relaxing later creations.
                m_NowMakingCatalogs = false;
            }
        }

        /// <summary>
        /// Lazily make up the transforms catalog.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1804:RemoveUnusedLocals", MessageId = "code", Justification = "Review_A_Ignore: Method to make upto date catalog.")]
        private void MakeTransformsCatalog()
        {
            if (!m_MadeTransformsCatalog)
            {
                // Set before the loop for the same re-entry reason as the coordinate-system
                // catalog: CreateSimpleTransform(int) calls back into this method.
                m_MadeTransformsCatalog = true;
                m_NowMakingCatalogs = true;

                int[] codes = CartographicTransformImpl.GetTransformFactoryCodes();
                for (var i = 0; i < codes.Length; i++)
                {
                    ISimpleTransform simpleTransform;
                    // Failed codes give a null or non-CartographicTransformImpl result and are
                    // skipped without stopping the loop.
                    this.CreateSimpleTransform(codes[i], out simpleTransform);
                    CartographicTransformImpl ct = simpleTransform as CartographicTransformImpl;
                    if (ct != null)
                    {
                        // Marks the entry as part of the factory set, which separates it from
                        // transforms made later from user input.
                        ct.IsInFactoryCatalog = true;
                    }
                }
                m_NowMakingCatalogs = false;
            }
        }

        /// <summary>
        /// Strip ESRI PE version prefix from vanilla ESRI object strings
        /// see: http://support.esri.com/en/knowledgebase/techarticles/detail/39339
        /// </summary>
        /// <param name="magic"></param>
        /// <param name="peVersion"></param>
        /// <returns></returns>
        private string StripEsriPrefix(string magic, out PeVersion peVersion)
        {
            // Leading and trailing blanks are dropped before the prefix test, so " X:abc " and
            // "X:abc" yield the same result.
            magic = magic.Trim();
            // A value of -1 marks "no version given"; callers test for this exact value, so keep
            // it outside the defined PeVersion values.
            peVersion = (PeVersion)(-1);

            // Only strings that begin with this engine's name are changed; any other input is
            // returned trimmed but otherwise as given.
            if (magic.StartsWith(m_Name))
            {
                int i = m_Name.Length;
                // Form "<name>:<text>": skip the single colon and keep everything after it.
                if (i < magic.Length && magic[i] == ':')
                {
                    i += 1;
                }
                else if (i < magic.Length && magic[i] == ',')
                {
                    // Form "<name>,<version>:<text>": the version token lies between the comma and
                    // the first colon in the string. For "<name>,V31:abc" the token is "V31" and
                    // the result is "abc".
                    int j = magic.IndexOf(':');
                    if (j > 0)
                    {
                        string str = magic.Substring(i + 1, j - i - 1);
                        i = j + 1;
                        PeVersion temp;
                        // A token that does not parse as a PeVersion leaves peVersion at -1, but
                        // the prefix is still removed.
                        if (Enum.TryParse(str, out temp))
                        {
                            peVersion = temp;
                        }
                    }
                }
                // If neither a colon nor a comma follows the name, i stays at the name length and
                // only the name itself is cut off.
                magic = magic.Substring(i);
                magic = magic.Trim();
            }
            return magic;
        }

        #endregion // Private methods

        #region Constructors

        /// <summary>
        /// Make a new instance 
        /// </summary>
        internal EngineImpl(ICoordinateService coordinateService, ICatalogService catalogService, Velroren.Ocean.Units.IUnitCatalog unitCatalog, string esriHome)
        {
            // The projection data home is set before anything else, because every factory lookup
            // reads from it.
            PeDataHome.setDataHome(esriHome);

            m_CoordinateService = coordinateService;
            m_SwapService = coordinateService as ISwapService;
            m_CatalogService = catalogService;
            m_UnitCatalog = unitCatalog;
            m_EsriHome = esriHome;
            // The prefix stripped from input tokens is taken from this value.
            m_Name = WellKnownEngineNames.Esri;
        }

        /// <summary>
        /// Gets or sets whether or not to inject authority codes as AUTHORITY versus EXTENSION in the GEOCS section from ESRI.
        /// Does not apply for the PCS section's usage of AUTHORITY.
        /// </summary>
        /// <returns></returns>
        internal bool InjectAuthorityCodeIntoESRI { get; set; }

        /// <summary>
        /// Get a reference to the 'symbolic names' we are using.
        /// </summary>
        internal IUnitCatalog UnitCatalog
        {
            get
            {
                return m_UnitCatalog;
            }
        }

        #endregion // Constructors

        #region Public methods

        #region Properties

        /// <summary>
        /// Get the engine name.
        /// </summary>
        /// <returns>The engine name.</returns>
        public string Name
        {
            get
            {
                return WellKnownEngineNames.Esri;
            }
        }

        /// <summary>
        /// Get the data-home removed version information.
        /// </summary>
        /// <returns>Return status.</returns>
        public string Version
        {
            get
            {
                // The version is the library's PE version with "DotNet" in front.
                return "DotNet" + PeUtils.PeVersion();
            }
        }

        #endregion

        #region Remove Items

        /// <summary>
        /// Remove a coordinate system from the coordinate catalog.
        /// </summary>
        /// <param name="crs">The instance to remove.</param>
        /// <returns>Return status.</returns>
        public ReturnStatus Remove(ICoordinateReferenceSystem crs)
        {
            if (crs == null)
            {
                throw new NullReferenceException(@"crs");
            }

            // Only user-defined items can be removed. Factory and late-bound systems get
            // CannotRemoveNonUserSystem.
            if (!crs.UserDefined)
            {
                return new ReturnStatus(ReturnStatusCode.CannotRemoveNonUserSystem, crs.Name);
            }

            // Only the authority or name bucket is searched. Copies filed under other keys stay in
            // place.
            List<ICoordinateReferenceSystem> columns = this.GetCoordinateReferenceSystems(crs);

            if (columns != null && columns.Contains(crs))
            {
                columns.Remove(crs);
                return new ReturnStatus(ReturnStatusCode.Ok, @"Removed the coordinate system: " + crs.Name);
            }
            else
            {
                return new ReturnStatus(ReturnStatusCode.CoordinateSystemInstanceNotFound, @"Failed to remove coordinate system: " + crs.Name);
            }
        }

        /// <summary>
        /// Remove a cartographic transformation from the cartographic transform catalog. 
        /// </summary>
        /// <param name="transform">The transformation to remove.</param>
        /// <returns>Return status.</returns>
        public ReturnStatus Remove(ICartographicTransform transform)
        {
            if (transform == null)
            {
                throw new NullReferenceException(@"transform");
            }

            // Same rule as for systems: only user-defined transforms can be removed.
            if (!transform.UserDefined)
            {
                return new ReturnStatus(ReturnStatusCode.CannotRemoveNonUserSystem, transform.Name);
            }

            List<ICartographicTransform> columns = this.GetCartographicTransforms(transform);

            if (columns != null && columns.Contains(transform))
            {
                columns.Remove(transform);
                return new ReturnStatus(ReturnStatusCode.Ok, @"Removed the cartographic transform: " + transform.Name);
            }
            else
            {
                return new ReturnStatus(ReturnStatusCode.TransformInstanceNotFound, @"Failed to remove transform: " + transform.Name);
            }
        }

        #endregion Remove Items

        #region XmL

        /// <summary>
        /// Get an XmL representation of the given coordinate reference system. 
        /// </summary>
        /// <param name="crs">The coordinate system.</param>
        /// <param name="doc">The 'context' for the operation.</param>
        /// <param name="element">The result element.</param>
        /// <returns>Return status.</returns>
        public ReturnStatus ToXml(ICoordinateReferenceSystem crs, XmlDocument doc, out XmlElement element)
        {
            element = null;
            if (crs == null)
            {
                throw new NullReferenceException(@"crs");
            }
            if (doc == null)
            {
                throw new NullReferenceException(@"doc");
            }

            // Only instances made by this engine can be serialised, and a foreign implementation
            // gets a status rather than an exception.
            CoordinateReferenceSystemImpl crsi = crs as CoordinateReferenceSystemImpl;
            if (crsi == null)
            {
                return new ReturnStatus(ReturnStatusCode.CoordinateSystemInstanceNotFound, crs.Name);
            }
            element = crsi.ToXml(doc);
            return new ReturnStatus(ReturnStatusCode.Ok, string.Empty);
        }

        /// <summary>
        /// Get an XmL representation of the given simple or compound transfrom.
        /// </summary>
        /// <param name="transform">The transformation.</param>
        /// <param name="doc">The 'context' for the operation.</param>
        /// <param name="element">The result element.</param>
        /// <returns>Return status.</returns>
        public ReturnStatus ToXml(ICartographicTransform transform, XmlDocument doc, out XmlElement element)
        {
            element = null;
            if (transform == null)
            {
                throw new NullReferenceException(@"transform");
            }
            if (doc == null)
            {
                throw new NullReferenceException(@"doc");
            }

            CartographicTransformImpl ct = transform as CartographicTransformImpl;
            if (ct == null)
            {
                return new ReturnStatus(ReturnStatusCode.TransformInstanceNotFound, transform.Name);
            }

            element = ct.ToXml(doc);
            return new ReturnStatus(ReturnStatusCode.Ok, string.Empty);
        }

        /// <summary>
        /// Get an XmL representation of the given Area of Use.
        /// </summary>
        /// <param name="area">the item of interest.</param>
        /// <param name="doc">The 'context' for the operation.</param>
        /// <param name="element">The result element.</param>
        /// <returns>Return status.</returns>
        public ReturnStatus ToXml(IArea area, XmlDocument doc, out XmlElement element)
        {
            element = null;
            if (area == null)
            {
                throw new NullReferenceException(@"area");
            }
            if (doc == null)
            {
                throw new NullReferenceException(@"doc");
            }

            AreaImpl ai = area as AreaImpl;
            if (ai == null)
            {
                return new ReturnStatus(ReturnStatusCode.UnknownEngineSpecificArea, area.Name);
            }
            element = ai.ToXml(doc);
            return new ReturnStatus(ReturnStatusCode.Ok, string.Empty);
        }

        /// <summary>
        /// Make a coordinate system instance from an XmL representation.
        /// </summary>
        /// <param name="element">the XmL.</param>
        /// <param name="crs">The output of the operation.</param>
        /// <returns>Return status.</returns>
        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", MessageId = "0", Justification = "Review_A_Ignore: Argument validated via helper method that throws.")]
        public ReturnStatus FromXml(XmlElement element, out ICoordinateReferenceSystem crs)
        {
            crs = null;
            if (element == null)
            {
                throw new NullReferenceException(@"element");
            }

            // The shortcut applies only when an AuthorityCode node exists anywhere below the
            // element and names a factory system.
            XmlElement copy = (XmlElement)element.SelectSingleNode(".//AuthorityCode");
            if(copy!=null)
            {
              AuthorityCode authorityCode;
              AuthorityCode.TryParse(copy.InnerText, out authorityCode);
              string numericCode = authorityCode.GetTextualRepresentation();
              if (!string.IsNullOrEmpty(numericCode))
              {
                ICoordinateReferenceSystem candidateCrs =  m_FactoryCrsLookup[numericCode] as ICoordinateReferenceSystem;
                if (candidateCrs != null)
                {
                  string description = string.Empty;

                  XmlElement desciptionNode = (XmlElement)element.SelectSingleNode(".//Description");
                  if(desciptionNode != null)
                  {
                    description = desciptionNode.InnerText;
                  }
                  // Descriptions must match exactly. A missing Description node counts as an empty
                  // string, so it matches only a factory system whose description is empty.
                  if (description == candidateCrs.Description)
                  {
                    crs = candidateCrs;
                    return new ReturnStatus(ReturnStatusCode.Warning, @"Returning existing coordinate system: " + candidateCrs.Name);
                  }
                }
              }
            }

            ReturnStatus status;
            if (element.Name == @"IEarlyBoundCoordinateReferenceSystem")
            {
                IEarlyBoundCoordinateReferenceSystem ebcrs = null;
                status = this.CreateEarlyBoundCoordinateReferenceSystem(element, out ebcrs);
                crs = ebcrs;
            }
            else if (element.Name == @"ILateBoundCoordinateReferenceSystem")
            {
                ILateBoundCoordinateReferenceSystem lbcrs = null;
                status = this.CreateLateBoundCoordinateReferenceSystem(element, out lbcrs);
                crs = lbcrs;
            }
            else if (element.Name == @"ICompoundCoordinateReferenceSystem")
            {
                ICompoundCoordinateReferenceSystem compoundcrs = null;
                status = this.CreateCompoundCoordinateReferenceSystem(element, out compoundcrs);
                crs = compoundcrs;
            }
            else
            {
                status = new ReturnStatus(ReturnStatusCode.UnrecognizedCrsTag, element.Name);
            }
            return status;
        }

        /// <summary>
        /// Make either a simple or compound transformation from an XmL representation.
        /// </summary>
        /// <param name="element">the XmL</param>
        /// <param name="transform">The output of the operation.</param>
        /// <returns>Return status.</returns>
        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", MessageId = "0", Justification = "Review_A_Ignore: Argument validated via helper method that throws.")]
        public ReturnStatus FromXml(XmlElement element, out ICartographicTransform transform)
        {
            transform = null;
            if (element == null)
            {
                throw new NullReferenceException(@"element");
            }

            ReturnStatus status;
            if (element.Name == @"ISimpleTransform")
            {
                ISimpleTransform simpleTransform = null;
                status = this.CreateSimpleTransform(element, out simpleTransform);
                transform = simpleTransform;
            }
            else if (element.Name == @"ICompoundTransform")
            {
                ICompoundTransform compoundTransform = null;
                status = this.CreateCompoundTransform(element, out compoundTransform);
                transform = compoundTransform;
            }
            else
            {
                status = new ReturnStatus(ReturnStatusCode.UnrecognizedTransformTag, element.Name);
            }
            return status;
        }

        /// <summary>
        /// Make an 'area of use' instance from an XmL representation.
        /// </summary>
        /// <param name="element">the XmL</param>
        /// <param name="area">The output of the operation.</param>
        /// <returns>Return status.</returns>
        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", MessageId = "0", Justification = "Review_A_Ignore: Argument validated via helper method that throws.")]
        public ReturnStatus FromXml(XmlElement element, out IArea area)
        {
            area = null;
            if (element == null)
            {
                throw new NullReferenceException(@"element");
            }

            ReturnStatus status;
            if (element.Name == @"IArea")
            {
                status = this.CreateArea(element, out area);
            }
            else
            {
                status = new ReturnStatus(ReturnStatusCode.UnrecognizedAreaTag, element.InnerText);
            }
            return status;
        }

        #endregion XmL

        #region Create Objects

        /// <summary>
        /// Make an area of use object from the parameters {name, description, PE_PEM_AREA }
        /// </summary>
        /// <param name="element">The incoming instruction in Xml.</param>
        /// <param name="area">The output area of use.</param>
        /// <returns>The status of the operation</returns>
        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", MessageId = "2", Justification = "Review_A_Ignore: Instance validated via helper method that throws.")]
        public ReturnStatus CreateArea(XmlElement element, out IArea area)
        {
            area = null;

            AreaImpl areaImpl;
            ReturnStatus status = AreaImpl.Create(element, this, out areaImpl);
            if (status.IsError())
            {
                return status;
            }

            // Areas are cached per key, and an equal earlier area is returned with a Warning.
            List<IArea> areaList = this.GetAreas(areaImpl);
            foreach (IArea alt in areaList)
            {
                if (alt.Equals(areaImpl))
                {
                    area = alt;
                    return new ReturnStatus(ReturnStatusCode.Warning, @"Returning existing area: " + alt.Name);
                }
            }
            areaList.Add(areaImpl);
            area = areaImpl;
            return new ReturnStatus(ReturnStatusCode.Ok, @"Made new a area of use: " + areaImpl.Name);
        }

        /// <summary>
        /// Create an object of type 'coordinate operation' because that is what we need for transforming
        /// points, as implicated by user input stating the source coordinate reference system and the target
        /// coordinate reference system.
        /// </summary>
        /// <param name="csFrom">The source system which defines the linear units of the input coordinates.</param>
        /// <param name="csTo">The target system which defines the linear units of the output coordinates.</param>
        /// <param name="prePost">Any unit conversions to be applied before or after the core coordinate transformation.</param>
        /// <param name="operation">The output.</param>
        /// <returns>The status of the operation.</returns>
        public ReturnStatus CreateOperation(ICoordinateReferenceSystem csFrom, ICoordinateReferenceSystem csTo,
                PrePostUnitConversions prePost, out ICoordinateOperation operation)
        {
            operation = null;

            CoordinateReferenceSystemImpl crsFrom = csFrom as CoordinateReferenceSystemImpl;
            CoordinateReferenceSystemImpl crsTo = csTo as CoordinateReferenceSystemImpl;
            if (crsFrom == null || crsTo == null)
            {
                return new ReturnStatus(ReturnStatusCode.ArgumentNotInstanceOfThisEngine, @"Not valid ESRI instances.");
            }

            CoordinateOperationImpl coordinateOperation = new CoordinateOperationImpl(crsFrom, crsTo, prePost, this);
            if (coordinateOperation.Status != ReturnStatusCode.Ok)
            {
                return new ReturnStatus(coordinateOperation.Status, @"Failed to make ICoordinateOperation.");
            }

            operation = coordinateOperation;
            return new ReturnStatus(ReturnStatusCode.Ok, string.Empty);
        }

        /// <summary>
        /// Create an object of type 'coordinate operation' because that is what we need for transforming
        /// points, as implicated by user input stating the source coordinate reference system and the target
        /// coordinate reference system, plus an explicit chain of one of more transformations.
        /// </summary>
        /// <param name="csFrom">The source system which defines the linear units of the input coordinates.</param>
        /// <param name="csTo">The target system which defines the linear units of the output coordinates.</param>
        /// <param name="transforms">A user supplied collection of simple or compound transformations.</param>
        /// <param name="prePost">Any unit conversions to be applied before or after the core coordinate transformation.</param>
        /// <param name="operation">The output.</param>
        /// <returns>The status of the operation.</returns>
        public ReturnStatus CreateOperation(ICoordinateReferenceSystem csFrom, ICoordinateReferenceSystem csTo,
                IList<ICartographicTransform> transforms, PrePostUnitConversions prePost, out ICoordinateOperation operation)
        {
            operation = null;

            CoordinateReferenceSystemImpl crsFrom = csFrom as CoordinateReferenceSystemImpl;
            CoordinateReferenceSystemImpl crsTo = csTo as CoordinateReferenceSystemImpl;
            if (crsFrom == null || crsTo == null)
            {
                return new ReturnStatus(ReturnStatusCode.ArgumentNotInstanceOfThisEngine, @"Not valid ESRI instances.");
            }

            // Every transform must belong to this engine. The first foreign one ends the call and
            // builds nothing.
            List<CartographicTransformImpl> csList = new List<CartographicTransformImpl>();
            foreach (ICartographicTransform alt in transforms)
            {
                CartographicTransformImpl tfi = alt as CartographicTransformImpl;
                if (tfi == null)
                {
                    return new ReturnStatus(ReturnStatusCode.TransformInstanceNotFound, @"Not valid ESRI instance(s).");
                }
                csList.Add(tfi);
            }

            CoordinateOperationImpl coordinateOperation = new CoordinateOperationImpl(crsFrom, crsTo, csList, prePost, this);
            if (coordinateOperation.Status != ReturnStatusCode.Ok)
            {
                return new ReturnStatus(coordinateOperation.Status, @"Failed to make ICoordinateOperation.");
            }

            operation = coordinateOperation;
            return new ReturnStatus(ReturnStatusCode.Ok, string.Empty);
        }

        /// <summary>
        /// Create an object of type 'coordinate operation to reference' because that is what we need for transforming
        /// points, as implicated by user input stating the coordinate reference system and the request to make
        /// a computation to the output of the reference surface.
        /// </summary>
        /// <param name="cs">CS is 'from' for the purposes of constructing a coordinate operation.</param>
        /// <param name="pre">Constrains the valid unit conversions that can be applied.</param>
        /// <param name="operation">The output.</param>
        /// <returns>The status of the operation.</returns>
        public ReturnStatus CreateOperationToReference(ICoordinateReferenceSystem cs,
                    PrePostUnitConversions pre, out ICoordinateOperation operation)
        {
            operation = null;

            CoordinateReferenceSystemImpl crs = cs as CoordinateReferenceSystemImpl;
            if (crs == null)
            {
                return new ReturnStatus(ReturnStatusCode.ArgumentNotInstanceOfThisEngine, @"Not a valid ESRI instance.");
            }

            // true selects the direction toward the reference surface. The sibling method passes
            // false for the direction from it.
            CoordinateOperationImpl coordinateOperation = new CoordinateOperationImpl(crs, true, pre, this);
            if (coordinateOperation.Status != ReturnStatusCode.Ok)
            {
                return new ReturnStatus(coordinateOperation.Status, @"Failed to make ICoordinateOperation.");
            }

            operation = coordinateOperation;
            return new ReturnStatus(ReturnStatusCode.Ok, string.Empty);

        }

        /// <summary>
        /// Create an object of type 'coordinate operation from reference' because that is what we need for
        /// transforming points, as implicated by user input stating the coordinate reference system and the request
        /// to make a computation from the reference surface to the given coordinate reference system.
        /// </summary>
        /// <param name="cs">CS is 'from' for the purposes of constructing a coordinate operation.</param>
        /// <param name="post">Constrains the valid unit conversions that can be applied.</param>
        /// <param name="operation">The output.</param>
        /// <returns>The status of the operation.</returns>
        public ReturnStatus CreateOperationFromReference(ICoordinateReferenceSystem cs,
                    PrePostUnitConversions post, out ICoordinateOperation operation)
        {
            operation = null;

            CoordinateReferenceSystemImpl crs = cs as CoordinateReferenceSystemImpl;
            if (crs == null)
            {
                return new ReturnStatus(ReturnStatusCode.ArgumentNotInstanceOfThisEngine, @"Not a valid ESRI instance.");
            }

            CoordinateOperationImpl coordinateOperation = new CoordinateOperationImpl(crs, false, post, this);
            if (coordinateOperation.Status != ReturnStatusCode.Ok)
            {
                return new ReturnStatus(coordinateOperation.Status, @"Failed to make ICoordinateOperation.");
            }

            operation = coordinateOperation;
            return new ReturnStatus(ReturnStatusCode.Ok, string.Empty);
        }

        /// <summary>
        /// Create an object of type 'concatenated coordinate operation'.
        /// NOT IMPLEMENTED
        /// because that is what we need for transforming points, as implicated by user
        /// input stating the source coordinate reference system and the target
        /// coordinate reference system.
        /// In effect, we can take a collection of coordinate operations and create an
        /// 'empty' coordinate operation that will fill itself in when called.
        /// The usage is 
        /// (i) create an empty concatenated coordinate operation.
        /// (ii) fill it in with an ordered succession of operations (starting with what you could consider the first coordinate reference system).
        /// </summary>
        /// <param name="listOfOperations">The set of operations of interest.</param>
        /// <param name="concatenatedOperations">The output.</param>
        /// <returns>The status of the operation.</returns>
        public ReturnStatus CreateOperation(IList<ICoordinateOperation> listOfOperations, out IConcatenatedCoordinateOperations concatenatedOperations)
        {
            // The output is always null and the status is always FeatureNotSupported.
            concatenatedOperations = null;
            return new ReturnStatus(ReturnStatusCode.FeatureNotSupported, @"Concatenated operations are not implemented by this engine.");
        }

        /// <summary>
        /// Create a temporary object that can be used to calculate automatic corrections for 
        /// grid convergence and scale factors.
        /// </summary>
        /// <param name="crs">THe projected coordinate system.</param>
        /// <param name="corrector">The result.</param>
        /// <returns>Return status.</returns>
        public ReturnStatus CreateProjectionDistortionCorrector(ICoordinateReferenceSystem crs, out IProjectionDistortionCorrector corrector)
        {
            // The constructor either returns an object or throws, so this branch always yields the
            // Warning.
            corrector = new ProjectionDistortionCorrectorImpl(crs, this);
            if (corrector != null)
            {
                return new ReturnStatus(ReturnStatusCode.Warning, @"Use Velroren.Ocean.Coordinates.Internal.Utilities.GetGridConvergenceAndScaleFactor, which is not supported by ESRI.");
            }
            else
            {
                return new ReturnStatus(ReturnStatusCode.BadArguments, @"Fail to create ProjectionDistortionCorrector with Velroren.Ocean.Coordinates.Internal.Utilities.GetGridConvergenceAndScaleFactor");
            }
        }

        /// <summary>
        /// Get a coordinate reference system by the provided token.
        /// This can be based on a unique numeric authority code ("AUTHORITY_NNNN:Code"), as a WKT 
        /// definition, or as an ESRI rehydratable string.  We prefix our rehydratable strings with ESRI_DOTNET:.
        /// </summary>
        /// <param name="magic">A token.</param>
        /// <param name="crs">The output, if any.</param>
        /// <returns>Return status.</returns>
        public ReturnStatus GetCoordinateReferenceSystem(string magic, out ICoordinateReferenceSystem crs)
        {
            crs = null;
            this.MakeCoordinateSystemsCatalog();

            if (string.IsNullOrEmpty(magic))
            {
                return new ReturnStatus(ReturnStatusCode.BadArguments, @"Parameter 'magic' is null or empty.");
            }

            // make note of any EPSG code that you might...
            AuthorityCode injectCode;
            AuthorityCode.TryParse(magic, out injectCode);

            PeVersion peVersion;
            magic = StripEsriPrefix(magic, out peVersion);

            ReturnStatus swapStatus = null;

            // should we swap the magic string for an alternate given usage?
            if (peVersion != PeVersion.V31 && m_SwapService != null)
            {
                if (peVersion == (PeVersion)(-1))
                {
                    peVersion = PeVersion.V30;
                }
                string alternate = string.Empty;
                // The alternate text is used only when the swap returns a Warning with a non-empty
                // alternate. Any other outcome keeps the stripped token.
                swapStatus = m_SwapService.Swap(magic, peVersion, out alternate);
                if (swapStatus.IsWarning() && !string.IsNullOrEmpty(alternate))
                {
                    magic = alternate;
                }
            }

            // first check if it is one of the ESRI in his own right crs objects
            if (m_FactoryCrsLookup.ContainsKey(magic))
            {
                crs = m_FactoryCrsLookup[magic] as ICoordinateReferenceSystem;
                if (crs != null) 
                { 
                    return new ReturnStatus(ReturnStatusCode.Ok, @"Returning factory system.");
                }
            }

            // second check if this is an identity match
            List<ICoordinateReferenceSystem> csList = m_CrsLookup[magic] as List<ICoordinateReferenceSystem>;
            // A key can hold several systems because early-bound and compound systems are also
            // filed under their names. In that case the oldest entry is returned with a Warning.
            if (csList != null)
            {
                if (csList.Count == 1)
                {
                    crs = csList[0];
                    return new ReturnStatus(ReturnStatusCode.Ok, string.Empty);
                }
                else if (csList.Count > 1)
                {
                    crs = csList[0];
                    return new ReturnStatus(ReturnStatusCode.Warning, "Returning first of several matching systems.");
                }
            }

            // Cannonical initial format from ESRI
            if (IsXml(magic))
            {
                ReturnStatus status;
                XmlDocument doc = new XmlDocument();
                // The resolver is cleared so loading the token never fetches external DTDs or
                // entities.
                doc.XmlResolver = null;
                try
                {
                    doc.LoadXml(magic);
                }
                catch (XmlException xex)
                {
                    status = new ReturnStatus(ReturnStatusCode.UnrecognizedCrsTag, xex.Message);
                    return status;
                }

                // Only top-level nodes of the document are checked. The first recognised tag
                // decides the result and any later siblings are ignored.
                foreach (XmlNode child in doc)
                {
                    if (child.Name == @"IEarlyBoundCoordinateReferenceSystem")
                    {
                        IEarlyBoundCoordinateReferenceSystem ebcrs = null;
                        status = this.CreateEarlyBoundCoordinateReferenceSystem(child as XmlElement, out ebcrs);
                        crs = ebcrs;
                        // return combined status?
                        if (status.IsOk() && swapStatus != null && swapStatus.IsOk())
                        {
                            return swapStatus;
                        }
                        return status;
                    }
                    else if (child.Name == @"ILateBoundCoordinateReferenceSystem")
                    {
                        ILateBoundCoordinateReferenceSystem lbcrs = null;
                        status = this.CreateLateBoundCoordinateReferenceSystem(child as XmlElement, out lbcrs);
                        crs = lbcrs;
                        // return combined status?
                        if (status.IsOk() && swapStatus != null && swapStatus.IsOk())
                        {
                            return swapStatus;
                        }
                        return status;
                    }
                }

                status = new ReturnStatus(ReturnStatusCode.UnrecognizedCrsTag, magic);
                return status;
            }

            // WKT
            if (IsWkt(magic))
            {
                // magic is now of the proper type to parse correctly!

                // not supported by ESRI
                if (magic.Contains(@"COMPD_CS"))
                {
                    return new ReturnStatus(ReturnStatusCode.FeatureNotSupported, @"Rehydration of compound CRS from WKT is not supported.");
                }

                // not supported by ESRI?
                if (magic.Contains(@"BOUND_CS"))
                {
                    return new ReturnStatus(ReturnStatusCode.FeatureNotSupported, @"Rehydration of bound CRS from WKT is not supported.");
                }

                // split transform block from the base wkt
                string copyOfWellKnownText = magic.Clone() as string;
                // A GEOGTRAN block marks an early-bound definition. The text before it is the
                // coordinate system and the text from it onward is the transform. For
                // "PROJCS[...]GEOGTRAN[...]" the split happens at the index of "GEOGTRAN".
                int k = copyOfWellKnownText.IndexOf(@"GEOGTRAN", StringComparison.Ordinal);

                if (k >= 0)
                {
                    string tem = copyOfWellKnownText.Substring(k);
                    copyOfWellKnownText = copyOfWellKnownText.Substring(0, k);

                    IEarlyBoundCoordinateReferenceSystem ebcrs = null;
                    ReturnStatus status = this.CreateEarlyBoundCoordinateReferenceSystem(copyOfWellKnownText, tem, out ebcrs);
                    crs = ebcrs;
                    // return combined status?
                    if (status.IsOk() && swapStatus != null && swapStatus.IsOk())
                    {
                        return swapStatus;
                    }
                    return status;
                }

                // no smarts at this level; 'bad input' is OK if this is late bound.
                ILateBoundCoordinateReferenceSystem lbcrs = null;
                // WKT without a transform block becomes a late-bound system with no
                // caller-supplied name, description or code.
                ReturnStatus status2 = this.CreateLateBoundCoordinateReferenceSystem(null, null, AuthorityCode.Undefined, copyOfWellKnownText, out lbcrs);
                crs = lbcrs;
                // return combined status?
                if (status2.IsOk() && swapStatus != null && swapStatus.IsOk())
                {
                    return swapStatus;
                }
                return status2;
            }

            // Check for a defined authority code
            if (injectCode.IsDefined)
            {
                crs = GetCoordinateReferenceSystemByKey(injectCode.ToString());
                if (crs != null)
                {
                    return new ReturnStatus(ReturnStatusCode.Ok, string.Empty);
                }
            }

            // Check for a 'code'
            string intBasedMagic = magic;
            // For an authority token only the code part is tried as an integer. For example,
            // "ESRI: 4326" is tried as "4326", while a plain name fails TryParse and falls through
            // to not-found.
            if (injectCode.IsDefined)
            {
                // EPSG:Number or ESRI:Number or Cordinate Name like NAD_1927_StatePlane_Oklahoma_North_FIPS_3501
                // present a numeric that is not authority based as 'authorityName'
                intBasedMagic = injectCode.Code;
            }
            int theCode;
            if (int.TryParse(intBasedMagic, out theCode))
            {
                // A factory system found by number is returned directly and is not added to any
                // lookup table.
                var factoryCrs = CoordinateReferenceSystemImpl.GetFactoryCoordSys(theCode);
                if (factoryCrs != null)
                {
                    crs = factoryCrs;
                    return new ReturnStatus(ReturnStatusCode.Ok, string.Empty);
                }
            }
           
            return new ReturnStatus(ReturnStatusCode.CoordinateSystemInstanceNotFound, magic);
        }

        /// <summary>
        /// Make a projected coordinate system for a scoped Azimuthal Equidistant
        /// projection. This is required by UKOOA-Pxxx terrain models to
        /// reference stations as seen from the well source portal.
        /// </summary>
        /// <param name="referenceCrs">The referenceCrs for the new system (must be a projected coordinate system with an inverse ellipse, usually the location grid system.)</param>
        /// <param name="referencePoint">The reference point in referenceCrs's unit of measurements</param>
        /// <param name="refPointUnit">Whether the reference point is in 'terrainModel's ellipse's surface' native units.</param>
        /// <param name="azimuthalEquidistantCrs">The resulting coordinate reference system.</param>
        /// <returns>Status</returns>
        public ReturnStatus CreateAzimuthalEquidistantReferenceSystem(ICoordinateReferenceSystem referenceCrs, Point3 referencePoint, ReferencePointUnit refPointUnit, out ICoordinateReferenceSystem azimuthalEquidistantCrs)
        {
            ReturnStatus status = null;

            // Get the reference geographic crs which will be the ellipse for the new crs
            ICoordinateReferenceSystem geographicCrs = referenceCrs.ReferenceCoordSys;
            azimuthalEquidistantCrs = null;
            if (geographicCrs != null)
            {
                ICoordinateOperation operation = null;

                PrePostUnitConversions pre;
                // Default is used only when the point is already in the reference surface's own
                // units. Otherwise Pre conversion is requested on the way into the operation.
                if (refPointUnit == ReferencePointUnit.ReferenceCoordinateSystemSurface)
                {
                    pre = PrePostUnitConversions.Default;
                }
                else
                {
                    pre = PrePostUnitConversions.Pre;
                }

                // get units in lat, lon of the 
                status = this.CreateOperation(referenceCrs, geographicCrs, pre, out operation);
                if (status.IsOk())
                {
                    // The point is converted in place, so from here on X and Y hold longitude and
                    // latitude in the geographic system.
                    status = operation.Convert(ref referencePoint);
                }

                if (status.IsOk())
                {
                    IUnit radianUnit = this.m_UnitCatalog.GetUnit(SymbolicUnitName.Radian);
                    // This factor converts one radian into the geographic system's native surface
                    // unit. If that unit is the degree, the factor is about 57.29578, so 0.01
                    // becomes about 0.5729578.
                    double radianFactor = this.m_UnitCatalog.GetConverter(radianUnit, geographicCrs.NativeSurfaceUnit).Convert(1.0);

                    // See http://webhelp.esri.com/arcgisdesktop/9.3/index.cfm?TopicName=Azimuthal_Equidistant for numeric code 43032
                    string referenceLatitude = (referencePoint.Y * radianFactor).ToString(CultureInfo.InvariantCulture);
                    string centralMeridian = (referencePoint.X * radianFactor).ToString(CultureInfo.InvariantCulture);
                    string geographicWkt = geographicCrs.WellKnownText;

                    // {0} is used twice, in the system name and as Central_Meridian, and {1} is
                    // used as Latitude_Of_Origin. The name therefore encodes the origin, and two
                    // calls with the same point produce the same name.
                    string scopedAzimuthalEquidistantWkt = string.Format(@"PROJCS[""Azimuthal Equidistant {0};{1}"",{2},PROJECTION[""Azimuthal_Equidistant"",AUTHORITY[""ESRI"",43032]],PARAMETER[""False_Easting"",0.0],PARAMETER[""False_Northing"",0.0],PARAMETER[""Central_Meridian"",{0}],PARAMETER[""Latitude_Of_Origin"",{1}],UNIT[""Meter"",1.0,AUTHORITY[""EPSG"",9001]]]", centralMeridian, referenceLatitude, geographicWkt);
                    ICoordinateReferenceSystem crs = null;
                    // The WKT is sent through the general lookup, so an identical earlier call
                    // returns the cached system and no duplicate is created.
                    status = this.GetCoordinateReferenceSystem(scopedAzimuthalEquidistantWkt, out crs);
                    if (status.IsOk())
                    {
                        IEarlyBoundCoordinateReferenceSystem ebcrs = referenceCrs as IEarlyBoundCoordinateReferenceSystem;
                        ILateBoundCoordinateReferenceSystem lbcrs = crs as ILateBoundCoordinateReferenceSystem;
                        // An early-bound reference keeps its alignment transform on the new
                        // system. Any other reference returns the plain projected system.
                        if (ebcrs != null && lbcrs != null)
                        {
                            IEarlyBoundCoordinateReferenceSystem result = null;
                            status = this.CreateEarlyBoundCoordinateReferenceSystem(crs.Name, crs.Description, AuthorityCode.Undefined, lbcrs, ebcrs.CartographicTransform, out result);
                            if (status.IsOk())
                            {
                                azimuthalEquidistantCrs = result;
                            }
                        }
                        else
                        {
                            // This is also reached when the lookup returns something other than a
                            // late-bound system, in which case it is returned as is.
                            azimuthalEquidistantCrs = crs;
                        }
                    }
                }
            }
            return status;
        }


        /// <summary>
        /// Get a coordinate reference system by the provided token.
        /// This can be based on a unique numeric authority code ("AUTHORITY_NNNN:Code"), as a WKT 
        /// definition, or as an ESRI rehydratable string.  We prefix our rehydratable strings with ESRI_DOTNET:.
        /// </summary>
        /// <param name="magic">A token.</param>
        /// <param name="transform">The output, if any.</param>
        /// <returns>Return status.</returns>
        public ReturnStatus GetCartographicTransform(string magic, out ICartographicTransform transform)
        {
            this.MakeTransformsCatalog();

            transform = null;

            if (string.IsNullOrEmpty(magic))
            {
                return new ReturnStatus(ReturnStatusCode.BadArguments, @"Parameter magic is null.");
            }

            if (magic.Contains(@"COMPD_CT"))
            {
                return new ReturnStatus(ReturnStatusCode.UnrecognizedTransformTag, @"Compound tranform rehydration from WKT is not supported.");
            }

            ReturnStatus status;
            AuthorityCode injectCode;
            AuthorityCode.TryParse(magic, out injectCode);

            PeVersion peVersion;
            magic = StripEsriPrefix(magic, out peVersion);

            if (IsXml(magic))
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                try
                {
                    doc.LoadXml(magic);
                }
                catch (XmlException xex)
                {
                    status = new ReturnStatus(ReturnStatusCode.UnrecognizedTransformTag, xex.Message);
                    return status;
                }

                foreach (XmlNode child in doc)
                {
                    if (child.Name == @"ISimpleTransform")
                    {
                        ISimpleTransform simple = null;
                        status = this.CreateSimpleTransform(child as XmlElement, out simple);
                        transform = simple;
                        return status;
                    }
                    else if (child.Name == @"ICompoundTransform")
                    {
                        ICompoundTransform compound = null;
                        status = this.CreateCompoundTransform(child as XmlElement, out compound);
                        transform = compound;
                        return status;
                    }
                }

                status = new ReturnStatus(ReturnStatusCode.UnrecognizedTransformTag, magic);
                return status;
            }

            if (injectCode.IsDefined)
            {
                transform = this.GetCartographicTransformByKey(injectCode.ToString());
                if (transform != null)
                {
                    return new ReturnStatus(ReturnStatusCode.Ok, string.Empty);
                }
            }

            ISimpleTransform simpleTransform;
            status = this.CreateSimpleTransform(null, null, AuthorityCode.Undefined, magic, out simpleTransform);
            if (status.IsOk())
            {
                transform = simpleTransform;
                return status;
            }

            return new ReturnStatus(ReturnStatusCode.TransformInstanceNotFound, magic);
        }

        #endregion // Create Objects

        #region Transformation Support

        /// <summary>
        /// Get a textual representation of the given transform.
        /// </summary>
        /// <param name="crs">the item of interest.</param>
        /// <param name="crsAsString">the output</param>
        /// <returns>Return status.</returns>
        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", MessageId = "0", Justification = "Review_A_Ignore: Argument validated, if null returns a result that fails.")]
        public ReturnStatus GetTextualRepresentation(ICoordinateReferenceSystem crs, out string crsAsString)
        {
            CoordinateReferenceSystemImpl crsi = crs as CoordinateReferenceSystemImpl;
            if (crsi != null)
            {
                crsAsString = crsi.ToStringForStorage(false);
                if (!string.IsNullOrEmpty(crsAsString))
                {
                    return new ReturnStatus(ReturnStatusCode.Ok, string.Empty);
                }
            }
            crsAsString = null;
            return new ReturnStatus(ReturnStatusCode.FailToSerializeForStorage, string.Empty);
        }

        /// <summary>
        /// Make an XmL representation of the given coordinate reference system.
        /// </summary>
        /// <param name="crs">the item of interest</param>
        /// <param name="document">The 'context' for the operation</param>
        /// <param name="element">The result element</param>
        /// <returns>Return status</returns>
        public ReturnStatus GetXmlRepresentation(ICoordinateReferenceSystem crs, System.Xml.XmlDocument document, out System.Xml.XmlElement element)
        {
            // Prepare a processing instruction by creating one and prepending it to the document
            XmlNode pi = document.CreateNode(XmlNodeType.ProcessingInstruction, @"VerboseWKT", string.Empty);
            // The VerboseWKT processing instruction sits in the document only while ToXml runs, so
            // the serializer can detect it. It is removed afterwards so the caller's document is
            // left unchanged.
            document.AppendChild(pi);

            ReturnStatus status = this.ToXml(crs, document, out element);

            //No matter what, we have to unexport old processing information
            document.RemoveChild(pi);

            return status;
        }

        /// <summary>
        /// Given the XML representation of a coordinate reference system, create a recognized coordinate reference system
        /// </summary>
        /// <param name="element">the XmL</param>
        /// <param name="crs">The output of the operation</param>
        /// <returns>Return status</returns>
        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", MessageId = "0", Justification = "Review_A_Ignore: Argument validated via helper method that throws.")]
        public ReturnStatus GetCoordinateReferenceSystem(XmlElement element, out ICoordinateReferenceSystem crs)
        {
            crs = null;
            ReturnStatus status = this.FromXml(element, out crs);
            return status;
        }

        /// <summary>
        /// Get a textual representation of the given transform.
        /// </summary>
        /// <param name="transform">the item of interest.</param>
        /// <param name="transformAsString">the output</param>
        /// <returns>Return status.</returns>
        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", MessageId = "0", Justification = "Review_A_Ignore: Argument validated, if null returns a result that fails.")]
        public ReturnStatus GetTextualRepresentation(ICartographicTransform transform, out string transformAsString)
        {
            CartographicTransformImpl cti = transform as CartographicTransformImpl;
            if (cti != null)
            {
                transformAsString = cti.ToStringForStorage();
                if (!string.IsNullOrEmpty(transformAsString))
                {
                    return new ReturnStatus(ReturnStatusCode.Ok, string.Empty);
                }
            }
            transformAsString = null;
            return new ReturnStatus(ReturnStatusCode.FailToSerializeForStorage, string.Empty);
        }

        /// <summary>
        /// Given the input coordinate reference system, returns a
        /// suitable 'default' area of use object.  If there is not one yet, we make it.
        /// </summary>
        /// <param name="crs">the item of interest.</param>
        /// <param name="area">the output</param>
        /// <returns>Return status.</returns>
        public ReturnStatus GetArea(ICoordinateReferenceSystem crs, out IArea area)
        {
            return GetAreaInternal(crs, out area);
        }

        /// <summary>
        /// Given some input string, (i) ascii, or an XmL approved string
        /// (ii) WKT, or (iii) the result of toString() if the input is one
        /// of the engine primitives.  Strip away engine specific information.
        /// </summary>
        /// <param name="magic"></param>
        /// <param name="area"></param>
        /// <returns></returns>
        public ReturnStatus GetArea(string magic, out IArea area)
        {
            return GetAreaInternal(magic, out area);
        }

        /// <summary>
        /// Given the input coordinate reference system, returns a
        /// suitable 'default' area of use object.  If there is not one yet, we make it.
        /// </summary>
        /// <param name="transform">The instance of interest.</param>
        /// <param name="area"></param>
        /// <returns></returns>
        public ReturnStatus GetArea(ICartographicTransform transform, out IArea area)
        {
            return GetAreaInternal(transform, out area);
        }

        /// <summary>
        /// This overload is for when the object you have is an object but not any of the
        /// known ICoordinateReferenceSystem, CoordianteOperation, or CartographicTransform. 
        /// </summary>
        /// <param name="magic">This might be an 'authority code string', and attempt will be made to resolve it.</param>
        /// <param name="area">The object of interest.</param>
        /// <returns>Return status.</returns>
        public ReturnStatus GetArea(object magic, out IArea area)
        {
            return GetAreaInternal(magic, out area);
        }

        /// <summary>
        /// This overload is for when the object you have is an object but not any of the
        /// known ICoordinateReferenceSystem, CoordianteOperation, or CartographicTransform. 
        /// </summary>
        /// <param name="magic">This might be an 'authority code string', and attempt will be made to resolve it.</param>
        /// <param name="area">The object of interest.</param>
        /// <returns>Return status.</returns>
        private ReturnStatus GetAreaInternal(object magic, out IArea area)
        {
            area = null;
            // The literal "MakeFactoryCatalogs" is a command, not a key. It builds both catalogs
            // and returns their status with area left null.
            if(magic is string)
            {
                if ((string)magic == "MakeFactoryCatalogs")
                {
                    return this.MakeFactoryCatalogs();
                }
            }
            if (magic == null)
            {
                return new ReturnStatus(ReturnStatusCode.BadArguments, @"Parameter 'magic' is null.");
            }

            // areas are unique on the name only
            area = this.GetAreaByKey(magic.ToString());
            if (area != null)
            {
                return new ReturnStatus(ReturnStatusCode.Ok, string.Empty);
            }

            // if this is a well known crs, let the crs that is known naturally make the areaOfUse
            CoordinateReferenceSystemImpl crs = magic as CoordinateReferenceSystemImpl;
            if (crs != null)
            {
                // areas are unique on the name only
                area = this.GetAreaByKey(crs.Name);
                if (area != null)
                {
                    return new ReturnStatus(ReturnStatusCode.Ok, string.Empty);
                }
                // An area built here is returned but not stored, so repeated calls build new
                // instances.
                AreaImpl areaImpl = AreaImpl.Create(crs);
                if (areaImpl == null)
                {
                    return new ReturnStatus(ReturnStatusCode.UnknownEngineSpecificArea, @"Failed to make an area of use instance for the crs " + crs.Name);
                }
                area = areaImpl;
                return new ReturnStatus(ReturnStatusCode.Ok, string.Empty);
            }

            // we now know this is not an already known area.
            return new ReturnStatus(ReturnStatusCode.UnknownEngineSpecificArea, string.Empty);
        }

        /// <summary>
        /// Make an object of type 'early bound coordinate reference system' by supplying a well known text
        /// string and an XmL cartographic transform fragment.
        /// </summary>
        /// <param name="wktString">the 'well known text' string that describes a PE_PCS_CS."</param>
        /// <param name="transformString">the XmL fragment for the alignment to 'wgs84'.</param>
        /// <param name="ebcrs">The output of the operation.</param>
        /// <returns>Return status.</returns>
        public ReturnStatus CreateEarlyBoundCoordinateReferenceSystem(string wktString, string transformString, out IEarlyBoundCoordinateReferenceSystem ebcrs)
        {
            this.MakeCoordinateSystemsCatalog();
            ebcrs = null;

            // Now make the transform.
            EarlyBoundCoordinateReferenceSystemImpl ebcrsi;
            CartographicTransformImpl ctransform;

            ISimpleTransform stransform;
            // The transform is built first. A failure here ends the call before any coordinate
            // system is created.
            ReturnStatus status = this.CreateSimpleTransform(null,  null,  AuthorityCode.Undefined,  transformString, out stransform);
            if (status.IsError())
            {
                return status;
            }
            ctransform = stransform as CartographicTransformImpl;
            if (ctransform == null)
            {
                return new ReturnStatus(ReturnStatusCode.NoSuchName, transformString);
            }

            PeVersion peVersion;
            wktString = StripEsriPrefix(wktString, out peVersion);

            int wktAsNumber = 0;
            // A bare number that is not WKT is treated as a factory code and builds a late-bound
            // factory system.
            if ( !IsWkt(wktString) && int.TryParse(wktString, out wktAsNumber))
            {
                ILateBoundCoordinateReferenceSystem lbcrsCode = null;
                 status = this.CreateLateBoundCoordinateReferenceSystem(wktAsNumber, out lbcrsCode);
                 if (status.IsError())
                 {
                     return status;
                 }
                 status = EarlyBoundCoordinateReferenceSystemImpl.Create(null, null, AuthorityCode.Undefined, lbcrsCode as LateBoundCoordinateReferenceSystemImpl, ctransform, this, out ebcrsi);

            }
            else
            {
                // Now make the coordinate system, passing in a null for the geographic coordinate system 
                ILateBoundCoordinateReferenceSystem lbcrs;

                status = this.CreateLateBoundCoordinateReferenceSystem(null, null, AuthorityCode.Undefined, wktString, out lbcrs);
                LateBoundCoordinateReferenceSystemImpl temp = lbcrs as LateBoundCoordinateReferenceSystemImpl;

                if (status.IsError())
                {
                    return status;
                }
                status = EarlyBoundCoordinateReferenceSystemImpl.Create(null, null, AuthorityCode.Undefined, temp, ctransform, this, out ebcrsi);
            }

            if (status.IsError())
            {
                return status;
            }

            if (ebcrsi.ReferenceCoordSys != null)
            { 
                // The reference geographic system must behave like either end of the transform.
                // Equal names alone do not satisfy this check.
                if (!ebcrsi.ReferenceCoordSys.EqualsInBehavior(ctransform.From) && !ebcrsi.ReferenceCoordSys.EqualsInBehavior(ctransform.To))
                {
                    return new ReturnStatus(ReturnStatusCode.GeographicSystemMustMatchTransformFromOrTo, "Different Reference and To/From systems: " + ebcrsi.ReferenceCoordSys.Name + " vs. " + ebcrsi.CartographicTransform.From.Name);
                }
            }

            List<ICoordinateReferenceSystem> csList = this.GetCoordinateReferenceSystems(ebcrsi);
            foreach (ICoordinateReferenceSystem alt in csList)
            {
                if (alt.Equals(ebcrsi))
                {
                    ebcrs = alt as IEarlyBoundCoordinateReferenceSystem;
                    if (ebcrs != null)
                    {
                        // The first equal early-bound entry stops the scan and is returned with a
                        // Warning instead of creating a new one.
                        break;  // is there really an alternative
                    }
                }
            }
            if (ebcrs != null)
            {
                return new ReturnStatus(ReturnStatusCode.Warning, @"Returning existing coordinate system: " + ebcrs.Name);
            }
            csList.Add(ebcrsi);

            ebcrs = ebcrsi;
            string key = ebcrsi.Name;
            // The new system is also filed under its name, in addition to its authority or name
            // key.
            csList = this.GetCoordinateReferenceSystems(key);
            csList.Add(ebcrsi);
            return new ReturnStatus(ReturnStatusCode.Ok, @"Made a new 'early bound' coordinate system: " + ebcrsi.Name);
        }

        /// <summary>
        /// Make an object of type 'early bound coordinate reference system' by supplying one it's optional parameters,
        /// at least one numeric authority code,
        /// and a well known text string and an XmL cartographic transform fragment.
        /// </summary>
        /// <param name="name">The name may be set by the caller.</param>
        /// <param name="description">The description may be set by the caller.</param>
        /// <param name="authorityCode">The authority code may be set by the caller</param>
        /// <param name="coordSys">Either a 'late bound coordinate reference system'.  If <code>null</code>, 
        /// the late bound crs will be inferred from the transform.</param>
        /// <param name="transform">the object instance which defines and describes the transform instance.</param>
        /// <param name="crs">The output of the operation.</param>
        /// <returns>Return status.</returns>
        public ReturnStatus CreateEarlyBoundCoordinateReferenceSystem(string name, string description, AuthorityCode authorityCode, ILateBoundCoordinateReferenceSystem coordSys, ICartographicTransform transform, out IEarlyBoundCoordinateReferenceSystem crs)
        {
            return this.CreateEarlyBoundCoordinateReferenceSystem(name, description, authorityCode, coordSys, transform, out crs, CreationOptions.Strict);
        }

        /// <summary>
        /// Make an object of type 'early bound coordinate reference system' with all of it's optional parameters, names at least one authority code,
        /// and a well known text string and an XmL cartographic transform fragment.
        /// </summary>
        /// <param name="name">The name may be set by the caller.</param>
        /// <param name="description">The description may be set by the caller.</param>
        /// <param name="authorityCode">The authority code may be set by the caller</param>
        /// <param name="lbcrs">Either a 'late bound coordinate reference system'.  If <code>null</code>, 
        /// the late bound crs will be inferred from the transform.</param>
        /// <param name="transform">the object instance which defines and describes the transform instance.</param>
        /// <param name="ebcrs">The output of the operation.</param>
        /// <param name="options">constrains how strictly the creation instructions should be read.</param>
        /// <returns>Return status.</returns>
        public ReturnStatus CreateEarlyBoundCoordinateReferenceSystem(string name, string description, AuthorityCode authorityCode, ILateBoundCoordinateReferenceSystem lbcrs, ICartographicTransform transform, out IEarlyBoundCoordinateReferenceSystem ebcrs, CreationOptions options)
        {
            this.MakeCoordinateSystemsCatalog();

            // Both inputs are required, and a null one throws before any work is done.
            if (lbcrs == null || transform == null)
            {
                throw new NullReferenceException("There are null parameter(s) passed to CreateEarlyBoundCoordinateReferenceSystem");
            }

            ebcrs = null;

            // Create the coordinate system from the given well known text, and pass the empty 
            // authority code, just in case the caller provided one.
            EarlyBoundCoordinateReferenceSystemImpl ebcrsi = null;
            LateBoundCoordinateReferenceSystemImpl lbcrsi = lbcrs as LateBoundCoordinateReferenceSystemImpl;
            CartographicTransformImpl ctransform = transform as CartographicTransformImpl;
            ReturnStatus status = EarlyBoundCoordinateReferenceSystemImpl.Create(name, description, authorityCode, lbcrsi, ctransform, this, out ebcrsi);
            // Set before the status test, so ebcrsi must be non-null even when creation fails.
            ebcrsi.UserDefined = true;

            if (!status.IsOk())
            {
                return status;
            }

            if (ctransform != null)
            {
                if (ebcrsi.ReferenceCoordSys != null)
                {
                    if (!ebcrsi.ReferenceCoordSys.EqualsInBehavior(ctransform.From) &&
                        !ebcrsi.ReferenceCoordSys.EqualsInBehavior(ctransform.To))
                    {
                        return new ReturnStatus(ReturnStatusCode.GeographicSystemMustMatchTransformFromOrTo, @"Different Reference and To/From systems.");
                    }
                }
            }
            else
            {
                 return new ReturnStatus(ReturnStatusCode.TransformInstanceNotFound, string.Empty);               
            }

            List<ICoordinateReferenceSystem> csList = this.GetCoordinateReferenceSystems(ebcrsi);
            foreach (ICoordinateReferenceSystem alt in csList)
            {
                if (alt.Equals(ebcrsi))
                {
                    ebcrs = alt as IEarlyBoundCoordinateReferenceSystem;
                    if (ebcrs != null)
                    {
                        break;
                    }
                }
            }
            if (ebcrs != null)
            {
                // RecreateCoordinateOperations replaces the equal entry instead of returning it.
                // Its copy filed under its authority code is removed as well.
                if (options == CreationOptions.RecreateCoordinateOperations)
                {
                    csList.Remove(ebcrs);
                    if (ebcrs.AuthorityCode.IsDefined)
                    {
                        string key = ebcrs.AuthorityCode.ToString();
                        List<ICoordinateReferenceSystem> eList = this.GetCoordinateReferenceSystems(key);
                        eList.Remove(ebcrs);
                    }
                }
                else
                {
                    return new ReturnStatus(ReturnStatusCode.Warning, @"Returning existing coordinate system: " + ebcrs.Name);
                }
            }

            csList.Add(ebcrsi);

            ebcrs = ebcrsi;
            string key2 = ebcrsi.Name;
            // A system with an empty name is filed only under its main key.
            if (!string.IsNullOrEmpty(key2))
            {
                csList = this.GetCoordinateReferenceSystems(key2);
                csList.Add(ebcrsi);
            }
            return new ReturnStatus(ReturnStatusCode.Ok, @"Made a new 'early bound' coordinate system: " + ebcrsi.Name);
        }

        /// <summary>
        /// Make a coordinate reference system instance with all optional parameters and passing parse instructions 
        /// </summary>
        /// <param name="name">The name may be set by the caller.</param>
        /// <param name="description">The description may be set by the caller.</param>
        /// <param name="authorityCode">The authority code may be set by the caller</param>
        /// <param name="coordSysWkt">The well known text string.  The ESRI product does not supply accessors which can
        /// separate linear coordinate system wkt from the ellipse wkt from the transform wkt.</param>
        /// <param name="crs">The output of the operation.</param>
        /// <returns>Return status.</returns>
        public ReturnStatus CreateLateBoundCoordinateReferenceSystem(string name, string description, AuthorityCode authorityCode, string coordSysWkt, out ILateBoundCoordinateReferenceSystem crs)
        {
            return this.CreateLateBoundCoordinateReferenceSystem(name, description, authorityCode, coordSysWkt, out crs, CreationOptions.Strict);
        }

        /// <summary>
        /// Make a coordinate reference system instance with all optional parameters and passing parse instructions 
        /// </summary>
        /// <param name="name">The name may be set by the caller.</param>
        /// <param name="description">The description may be set by the caller.</param>
        /// <param name="authorityCode">The authority code may be set by the caller</param>
        /// <param name="coordSysWkt">The well known text string.  The ESRI product does not supply accessors which can
        /// separate linear coordinate system wkt from the ellipse wkt from the transform wkt.</param>
        /// <param name="crs">The output of the operation.</param>
        /// <param name="option">The instructions on how strictly to read the options.</param>
        /// <returns>Return status.</returns>
        public ReturnStatus CreateLateBoundCoordinateReferenceSystem(string name, string description, AuthorityCode authorityCode, string coordSysWkt, out ILateBoundCoordinateReferenceSystem crs, CreationOptions option)
        {
            this.MakeCoordinateSystemsCatalog();
            crs = null;

            LateBoundCoordinateReferenceSystemImpl crsi;

            PeVersion peVersion;
            coordSysWkt = StripEsriPrefix(coordSysWkt, out peVersion);

            bool rehydrateFromCode = false;
            int wktAsNumber = 0;
            // A bare integer builds a factory system. A name, description or code given by the
            // caller is then applied on top of it.
            if (!IsWkt(coordSysWkt) && int.TryParse(coordSysWkt, out wktAsNumber))
            {
                crsi = new LateBoundCoordinateReferenceSystemImpl(wktAsNumber, this);
                rehydrateFromCode = true;
            }
            else
            {

                crsi = new LateBoundCoordinateReferenceSystemImpl(name, description, authorityCode, coordSysWkt, this);
            }

            if (!string.IsNullOrEmpty(name))
            {
                crsi.Name = name;
            }
            if (!string.IsNullOrEmpty(description))
            {
                crsi.Description = description;
            }
            if (authorityCode.IsDefined)
            {
                crsi.AuthorityCode = authorityCode;
            }
            crsi.Options = option;

            // Checks are skipped while the catalogs are being built. Otherwise a non-Ok status
            // fails the call, and so does parsed text that yields neither a surface unit nor a
            // vertical unit.
            if (!m_NowMakingCatalogs)
            {
                // note on following: how does one set a projected system to have only a linear unit?
                if (crsi.Status != ReturnStatusCode.Ok || (!rehydrateFromCode && crsi.NativeSurfaceUnit == null && crsi.NativeVerticalUnit == null))
                {
                    return new ReturnStatus(crsi.Status != ReturnStatusCode.Ok ? crsi.Status : ReturnStatusCode.BadArguments, @"Failed to make a new 'late bound' coordinate system: " + coordSysWkt);
                }
            }

            List<ICoordinateReferenceSystem> csList = this.GetCoordinateReferenceSystems(crsi);
            foreach (ICoordinateReferenceSystem alt in csList)
            {
                if (alt.Equals(crsi))
                {
                    crs = alt as ILateBoundCoordinateReferenceSystem;
                    if (crs != null)
                    {
                        break;
                    }
                }
            }

            // if we have something now, could be an error
            if (crs != null)
            {
                // With RecreateCoordinateOperations the old equal entry is replaced. With any
                // other option it is returned with a Warning.
                if (option == CreationOptions.RecreateCoordinateOperations)
                {
                    csList.Remove(crs);
                }
                else
                {
                    return new ReturnStatus(ReturnStatusCode.Warning, @"Returning existing coordinate system: " + crs.Name);
                }
            }

            csList.Add(crsi);
            crs = crsi;
            string key = crsi.Name;
            if (!string.IsNullOrEmpty(key))
            {
                csList = this.GetCoordinateReferenceSystems(key);
                csList.Add(crsi);
            }
            return new ReturnStatus(ReturnStatusCode.Ok, @"Made a new 'late bound' coordinate system: " + crsi.Name);
        }

        /// <summary>
        /// Make a coordinate reference system instance with all optional parameters and passing parse instructions 
        /// </summary>
        /// <param name="name">The name may be set by the caller.</param>
        /// <param name="description">The description may be set by the caller.</param>
        /// <param name="authorityCode">The authority code may be set by the caller</param>
        /// <param name="gcs">A coordinate reference system which provides a surface description.</param>
        /// <param name="wktString">The well known text string.  The ESRI product does not supply accessors which can
        /// separate linear coordinate system wkt from the ellipse wkt from the transform wkt.</param>
        /// <param name="lbcrs">The output of the operation.</param>
        /// <param name="options">constrains how strictly the creation instructions should be read.</param>
        /// <returns>Return status.</returns>
        public ReturnStatus CreateLateBoundCoordinateReferenceSystem(string name, string description, AuthorityCode authorityCode, ILateBoundCoordinateReferenceSystem gcs, string wktString, out ILateBoundCoordinateReferenceSystem lbcrs, CreationOptions options)
        {
            this.MakeCoordinateSystemsCatalog();
            lbcrs = null;

            LateBoundCoordinateReferenceSystemImpl lbcrsi = null;
            PeVersion peVersion;
            wktString = StripEsriPrefix(wktString, out peVersion);
            // if they say pulling down fromCode?
            int wktAsNumber = 0;
            if (!IsWkt(wktString) && int.TryParse(wktString, out wktAsNumber))
            {
                lbcrsi = new LateBoundCoordinateReferenceSystemImpl(wktAsNumber, this);
            }
            else
            {
                lbcrsi = new LateBoundCoordinateReferenceSystemImpl(name, description, authorityCode, wktString, this);
            }

            if (!string.IsNullOrEmpty(name))
            {
                lbcrsi.Name = name;
            }
            if (!string.IsNullOrEmpty(description))
            {
                lbcrsi.Description = description;
            }
            if (authorityCode.IsDefined)
            {
                lbcrsi.AuthorityCode = authorityCode;
            }
            lbcrsi.Options = options;

            // Set the referenceCoordinateSystem - the method checks that it is OK, especially if you have wkt string which
            // independently specifies a geographic part.
            if (!lbcrsi.SetReferenceCoordSys(gcs))
            {
                lbcrsi = null;
                return new ReturnStatus(ReturnStatusCode.BadArguments, @"GCS part of PCS-WellKnownText is inconsistent with the GCS in the arguments.");
            }

            // note on following: how does one set a projected system to have only a linear unit?
            if (lbcrsi.Status != ReturnStatusCode.Ok)
            {
                return new ReturnStatus(lbcrsi.Status, @"Failed to make a new 'late bound' coordinate system: " + wktString);
            }

            if ((lbcrsi.NativeSurfaceUnit == null || lbcrsi.NativeVerticalUnit == null))
            {
                if (lbcrsi.Status != ReturnStatusCode.Ok)
                {
                    return new ReturnStatus(lbcrsi.Status, @"Failed to make a new 'late bound' coordinate system: " + wktString + @", " + lbcrsi.Status);
                }
            }

            List<ICoordinateReferenceSystem> csList = this.GetCoordinateReferenceSystems(lbcrsi);
            foreach (ICoordinateReferenceSystem alt in csList)
            {
                if (alt.Equals(lbcrsi))
                {
                    lbcrs = alt as ILateBoundCoordinateReferenceSystem;
                    if (lbcrs != null)
                    {
                        break;
                    }
                }
            }
            if (lbcrs != null)
            {
                if (options == CreationOptions.RecreateCoordinateOperations)
                {
                    csList.Remove(lbcrs);
                }
                else
                {
                    return new ReturnStatus(ReturnStatusCode.Warning, @"Returning existing coordinate system: " + lbcrs.Name);
                }
            }

            // Unlike the other overloads, this one files the system only under its main key and
            // not under its name.
            csList.Add(lbcrsi);
            lbcrs = lbcrsi;
            return new ReturnStatus(ReturnStatusCode.Ok, @"Made a new 'late bound' coordinate system: " + lbcrsi.Name);
        }

        /// <summary>
        /// Make a compound coordinate reference system object instance with all optional parameters.
        /// </summary>
        /// <param name="name">The name may be set by the caller.</param>
        /// <param name="description">The description may be set by the caller.</param>
        /// <param name="authorityCode">The authority code may be set by the caller</param>
        /// <param name="horizontalCRS">One of the constituent coordinate systems, ike a 'late bound' crs.</param>
        /// <param name="verticalCRS">The other constituent crs in the compound crs.</param>
        /// <param name="crs">The output of the operation.</param>
        /// <returns>Return status.</returns>
        public ReturnStatus CreateCompoundCoordinateReferenceSystem(string name, string description, AuthorityCode authorityCode, ICoordinateReferenceSystem horizontalCRS, ICoordinateReferenceSystem verticalCRS, out ICompoundCoordinateReferenceSystem crs)
        {
            return this.CreateCompoundCoordinateReferenceSystem(name, description, authorityCode, horizontalCRS, verticalCRS, out crs, CreationOptions.Strict);
        }

        /// <summary>
        /// Make a compound coordinate reference system with all options specified.
        /// </summary>
        /// <param name="name">The name may be set by the caller.</param>
        /// <param name="description">The description may be set by the caller.</param>
        /// <param name="authorityCode">The authority code may be set by the caller</param>
        /// <param name="horizontalCRS">One of the constituent coordinate systems, ike a 'late bound' crs.</param>
        /// <param name="verticalCRS">The other constituent crs in the compound crs.</param>
        /// <param name="compoundCrs">The output of the operation.</param>
        /// <param name="options">constrains how strictly the creation instructions should be read.</param>
        /// <returns>Return status.</returns>
        public ReturnStatus CreateCompoundCoordinateReferenceSystem(string name, string description, AuthorityCode authorityCode, ICoordinateReferenceSystem horizontalCRS, ICoordinateReferenceSystem verticalCRS, out ICompoundCoordinateReferenceSystem compoundCrs, CreationOptions options)
        {
            compoundCrs = null;
            if (horizontalCRS == null)
            {
                throw new NullReferenceException("horizontalCRS");
            }
            if (verticalCRS == null)
            {
                throw new NullReferenceException("verticalCRS");
            }
            CoordinateReferenceSystemImpl h = horizontalCRS as CoordinateReferenceSystemImpl;
            CoordinateReferenceSystemImpl v = verticalCRS as CoordinateReferenceSystemImpl;

            CompoundCoordinateReferenceSystemImpl crs;

            // Inputs of another engine become null after the casts, and the Create call decides
            // how to report that.
            ReturnStatus status = CompoundCoordinateReferenceSystemImpl.Create(name, description, authorityCode, h, v, this, out crs);
            if (status.IsError())
            {
                return status;
            }

            List<ICoordinateReferenceSystem> csList = this.GetCoordinateReferenceSystems(crs);
            foreach (ICoordinateReferenceSystem alt in csList)
            {
                if (alt.Equals(crs))
                {
                    compoundCrs = alt as ICompoundCoordinateReferenceSystem;
                    if (compoundCrs != null)
                    {
                        break;
                    }
                }
            }
            if (compoundCrs != null)
            {
                if (options == CreationOptions.RecreateCoordinateOperations)
                {
                    csList.Remove(compoundCrs);
                    if (compoundCrs.AuthorityCode.IsDefined)
                    {
                        string key = compoundCrs.AuthorityCode.ToString();
                        List<ICoordinateReferenceSystem> eList = this.GetCoordinateReferenceSystems(key);
                        eList.Remove(compoundCrs);
                    }
                }
                else
                {
                    return new ReturnStatus(ReturnStatusCode.Warning, @"Returning existing coordinate system: " + compoundCrs.Name);
                }
            }
            // Marked user-defined, so it can be removed later.
            crs.UserDefined = true;
            csList.Add(crs);

            compoundCrs = crs;
            string key2 = crs.Name;
            // An empty name is not skipped here, so such a system is also filed under the
            // empty-string key.
            csList = this.GetCoordinateReferenceSystems(key2);
            csList.Add(crs);
            return new ReturnStatus(ReturnStatusCode.Ok, @"Made a new 'compound' coordinate system: " + crs.Name);
        }

        /// <summary>
        /// Make a simple transform object which only numeric identifier, within the coded range.
        /// </summary>
        /// <param name="factoryCode">The ESRI code within the range of all factory codes..</param>
        /// <param name="transform">The output of the operation.</param>
        /// <returns>Return status.</returns>
        public ReturnStatus CreateSimpleTransform(int factoryCode, out ISimpleTransform transform)
        {
            this.MakeTransformsCatalog();
            transform = null;

            // New up the coordinate system
            SimpleTransformImpl cti = SimpleTransformImpl.Create(factoryCode, this.m_CoordinateService, this);
            // A code outside the factory range gives a non-Ok status and nothing is cached.
            if (cti.Status != ReturnStatusCode.Ok)
            {
                return new ReturnStatus(cti.Status, @"Failed to make a new transform from code: " + factoryCode);
            }

            List<ICartographicTransform> csList = this.GetCartographicTransforms(cti);
            foreach (ICartographicTransform alt in csList)
            {
                if (alt.Equals(cti))
                {
                    transform = alt as ISimpleTransform;
                    return new ReturnStatus(ReturnStatusCode.Warning, @"Returning existing transform: " + alt.Name);
                }
            }
            csList.Add(cti);
            transform = cti;
            return new ReturnStatus(ReturnStatusCode.Ok, @"Made a new cartographic transformation: " + transform.Name);
        }

        /// <summary>
        /// Make a simple transform object, we assume the transformText to be WKT.
        /// </summary>
        /// <param name="name">The name may be set by the caller.</param>
        /// <param name="description">The description may be set by the caller.</param>
        /// <param name="authorityCode">The authority code may be set by the caller</param>
        /// <param name="fromCS">A coordinate reference system to describe the intended source coordinate(s).</param>
        /// <param name="toCS">A coordinate reference system to describe the target coordinate(s).</param>
        /// <param name="transformText">text in some supported format.</param>
        /// <param name="transform">The output of the operation.</param>
        /// <param name="options">constrains how strictly the creation instructions should be read.</param>
        /// <returns>Return status.</returns>
        public ReturnStatus CreateSimpleTransform(string name, string description, AuthorityCode authorityCode, ILateBoundCoordinateReferenceSystem fromCS, ILateBoundCoordinateReferenceSystem toCS, string transformText, out ISimpleTransform transform, CreationOptions options)
        {
            this.MakeTransformsCatalog();

            transform = null;
            PeVersion peVersion;
            transformText = StripEsriPrefix(transformText, out peVersion);

            bool wktOnly = false;
            // Any caller-supplied name, description or code forces the text to be parsed as a
            // definition, even when it is a bare number.
            if (!string.IsNullOrEmpty(name) || !string.IsNullOrEmpty(description) || authorityCode.IsDefined)
            {
                wktOnly = true;
            }

            int wktAsNumber = 0;
            if (!wktOnly && !IsWkt(transformText) && int.TryParse(transformText, out wktAsNumber))
            {
                ISimpleTransform transformFromCode = null;
                ReturnStatus status = this.CreateSimpleTransform(wktAsNumber, out transformFromCode);
                transform = transformFromCode;
                return status;
            }

            SimpleTransformImpl cti = SimpleTransformImpl.Create(name, description, authorityCode, transformText, this.m_CoordinateService, this);
            if (cti.Status != ReturnStatusCode.Ok)
            {
                return new ReturnStatus(cti.Status, @"Failed to make a new transform from: " + transformText);
            }

            cti.Options = options;
            // The given end systems must agree with the ends defined in the text. A mismatch
            // rejects the transform before it is cached.
            if (!cti.SetFromTo(fromCS, toCS))
            {
                return new ReturnStatus(ReturnStatusCode.BadArguments, @"GCS part of PCS-WellKnownText is inconsistent with the GCS in the arguments.");
            }

            List<ICartographicTransform> csList = this.GetCartographicTransforms(cti);
            foreach (ICartographicTransform alt in csList)
            {
                if (alt.Equals(cti))
                {
                    transform = alt as ISimpleTransform;
                    if (transform != null)
                    {
                        break;
                    }
                }
            }
            if (transform != null)
            {
                if (options == CreationOptions.RecreateCoordinateOperations)
                {
                    csList.Remove(transform);
                }
                else
                {
                    return new ReturnStatus(ReturnStatusCode.Warning, @"Returning existing transform: " + transform.Name);
                }
            }
            csList.Add(cti);
            transform = cti;
            return new ReturnStatus(ReturnStatusCode.Ok, @"Made new a geographic transformation: " + transform.Name);
        }

        /// <summary>
        /// Make a simple transform object from the given text token 
        /// </summary>
        /// <param name="name">The name may be set by the caller.</param>
        /// <param name="description">The description may be set by the caller.</param>
        /// <param name="authorityCode">The authority code may be set by the caller</param>
        /// <param name="transformDefinition">Should be a valid token in the ESRI key space.</param>
        /// <param name="simpleTransform">The output of the operation.</param>
        /// <returns>Return status.</returns>
        public ReturnStatus CreateSimpleTransform(string name, string description, AuthorityCode authorityCode, string transformDefinition, out ISimpleTransform simpleTransform)
        {
            return this.CreateSimpleTransform(name, description, authorityCode, transformDefinition, out simpleTransform, CreationOptions.Strict);
        }

        /// <summary>
        /// Make a simple transform object from the given text token 
        /// </summary>
        /// <param name="name">The name may be set by the caller.</param>
        /// <param name="description">The description may be set by the caller.</param>
        /// <param name="authorityCode">The authority code may be set by the caller</param>
        /// <param name="transformDefinition">Should be a valid token in the ESRI key space.</param>
        /// <param name="simpleTransform">The output of the operation.</param>
        /// <param name="options">constrains how strictly the creation instructions should be read.</param>
        /// <returns>Return status.</returns>
        public ReturnStatus CreateSimpleTransform(string name, string description, AuthorityCode authorityCode, string transformDefinition, out ISimpleTransform simpleTransform, CreationOptions options)
        {
            this.MakeTransformsCatalog();
            simpleTransform = null;

            PeVersion peVersion;
            transformDefinition = StripEsriPrefix(transformDefinition, out peVersion);

            bool wktOnly = false;
            if (!string.IsNullOrEmpty(name) || !string.IsNullOrEmpty(description) || authorityCode.IsDefined)
            {
                wktOnly = true;
            }

            int wktAsNumber = 0;
            if (!wktOnly && !IsWkt(transformDefinition) && int.TryParse(transformDefinition, out wktAsNumber))
            {
                ISimpleTransform transformFromCode = null;
                ReturnStatus status = this.CreateSimpleTransform(wktAsNumber, out transformFromCode);
                simpleTransform = transformFromCode;
                return status;
            }

            // Compound transform text is rejected before parsing; only the compound overloads
            // build compound transforms.
            if (transformDefinition.Contains(@"COMPD_CT"))
            {
                return new ReturnStatus(ReturnStatusCode.UnrecognizedTransformTag, @"Compound tranform rehydration from WKT is not supported.");
            }
            // Unlike the overload that takes end systems, this one passes no coordinate service.
            SimpleTransformImpl cti = SimpleTransformImpl.Create(name, description, authorityCode, transformDefinition, null, this);
            if (cti.Status != ReturnStatusCode.Ok)
            {
                return new ReturnStatus(cti.Status, @"Failed to make a new transform from: " + transformDefinition);
            }

            cti.Options = options;
            List<ICartographicTransform> csList = this.GetCartographicTransforms(cti);
            foreach (ICartographicTransform alt in csList)
            {
                if (alt.Equals(cti))
                {
                    simpleTransform = alt as ISimpleTransform;
                    if (simpleTransform != null)
                    {
                        break;
                    }
                }
            }

            if (simpleTransform != null)
            {
                if (options == CreationOptions.RecreateCoordinateOperations)
                {
                    csList.Remove(simpleTransform);
                }
                else
                {
                    return new ReturnStatus(ReturnStatusCode.Warning, @"Returning existing transform: " + simpleTransform.Name);
                }
            }
            csList.Add(cti);
            simpleTransform = cti;
            return new ReturnStatus(ReturnStatusCode.Ok, @"Made new a geographic transformation: " + simpleTransform.Name);
        }

        /// <summary>
        /// Make a compound transform object.
        /// </summary>
        /// <param name="name">The name may be set by the caller.</param>
        /// <param name="description">The description may be set by the caller.</param>
        /// <param name="authorityCode">The authority code may be set by the caller</param>
        /// <param name="policy">Defines how the sequence of transforms are to be applied.</param>
        /// <param name="transforms">The collection of transforms that will make up the compound set.</param>
        /// <param name="compoundTransform">The output of the operation.</param>
        /// <returns>Return status</returns>
        public ReturnStatus CreateCompoundTransform(string name, string description, AuthorityCode authorityCode, ConflationPolicy policy, IList<ICartographicTransform> transforms, out ICompoundTransform compoundTransform)
        {
            return this.CreateCompoundTransform(name, description, authorityCode, policy, transforms, out compoundTransform, CreationOptions.Strict);
        }

        /// <summary>
        /// Make a compound transform object.
        /// </summary>
        /// <param name="name">The name may be set by the caller.</param>
        /// <param name="description">The description may be set by the caller.</param>
        /// <param name="authorityCode">The authority code may be set by the caller</param>
        /// <param name="policy">Defines how the sequence of transforms are to be applied.</param>
        /// <param name="transforms">The collection of transforms that will make up the compound set.</param>
        /// <param name="compoundTransform">The output of the operation.</param>
        /// <param name="options">constrains how strictly the creation instructions should be read.</param>
        /// <returns>Return status.</returns>
        public ReturnStatus CreateCompoundTransform(string name, string description, AuthorityCode authorityCode, ConflationPolicy policy, IList<ICartographicTransform> transforms, out ICompoundTransform compoundTransform, CreationOptions options)
        {
            this.MakeTransformsCatalog();
            compoundTransform = null;

            if (transforms == null)
            {
                throw new NullReferenceException("transforms");
            }

            CompoundTransformImpl cti = CompoundTransformImpl.Create(name, description, authorityCode, policy, transforms, this.m_CoordinateService, this);
            // A Warning from construction is accepted here, so partly resolved compounds are still
            // cached.
            if (cti.Status != ReturnStatusCode.Ok && cti.Status != ReturnStatusCode.Warning)
            {
                return new ReturnStatus(cti.Status, @"Failed to make a new transform for: " + name + " " + authorityCode);
            }

            List<ICartographicTransform> csList = this.GetCartographicTransforms(cti);
            foreach (ICartographicTransform alt in csList)
            {
                if (alt.Equals(cti))
                {
                    compoundTransform = alt as ICompoundTransform;
                    if (compoundTransform != null)
                    {
                         break;
                    }
                }
            }

            if (compoundTransform != null)
            {
                if (options == CreationOptions.RecreateCoordinateOperations)
                {
                    csList.Remove(compoundTransform);
                }
                else
                {
                    return new ReturnStatus(ReturnStatusCode.Warning, @"Returning existing transform: " + compoundTransform.Name);
                }
            }
            csList.Add(cti);
            compoundTransform = cti;
            return new ReturnStatus(ReturnStatusCode.Ok, @"Made a new cartographic transformation: " + cti.Name);
        }

        /// <summary>
        /// Make an object of type 'area of use'.
        /// Note: We might want to lazily compute the area if you know the coordinate reference system (in which we have not made the
        /// concept of free-standing 'area of use objects.'
        /// </summary>
        /// <param name="name">The name may be set by the caller.</param>
        /// <param name="description">The description may be set by the caller.</param>
        /// <param name="authorityCode">The authority code may be set by the caller</param>
        /// <param name="boundingBox">The spherical bounding box.</param>
        /// <param name="coordinateReferenceSystem">A 'geographic coordinate system' or a projected system and the surface area is the inferred.</param>
        /// <param name="area">The output of the operation.</param>
        /// <returns>Return status</returns>
        public ReturnStatus CreateArea(string name, string description, AuthorityCode authorityCode, SphericalBox2 boundingBox, ICoordinateReferenceSystem coordinateReferenceSystem, out IArea area)
        {
            area = null;
            AreaImpl areaImpl = AreaImpl.Create(name, description, authorityCode, boundingBox, coordinateReferenceSystem, this);
            // A non-Ok area status, including a Warning, stops the area from being cached.
            if (areaImpl.Status != ReturnStatusCode.Ok)
            {
                return new ReturnStatus(areaImpl.Status, @"Failed to make a new area of use for: " + name + " " + authorityCode);
            }

            List<IArea> csList = this.GetAreas(areaImpl);
            foreach (IArea alt in csList)
            {
                if (alt.Equals(areaImpl))
                {
                    area = alt;
                    return new ReturnStatus(ReturnStatusCode.Warning, @"Returning existing area: " + alt.Name);
                }
            }
            csList.Add(areaImpl);
            area = areaImpl;
            return new ReturnStatus(ReturnStatusCode.Ok, @"Made a new area of use instance: " + areaImpl.Name);
        }

        #endregion Transformation Support

        #region IEngine Members

        /// <summary>
        /// Get all of the transforms currently available in the steam in TransformService.
        /// </summary>
        public IEnumerable<ICartographicTransform> CartographicTransforms
        {
            get 
            { 
                MakeTransformsCatalog();
                List<ICartographicTransform> transforms = new List<ICartographicTransform>();
                // Transforms are filed under one key each, so a plain list is enough here. The
                // same item in two buckets would appear twice.
                foreach (DictionaryEntry e in m_TransformLookup)
                {
                    List<ICartographicTransform> temp = e.Value as List<ICartographicTransform>;
                    if (temp != null)
                    {
                        foreach (ICartographicTransform f in temp)
                        {
                            transforms.Add(f);
                        }
                    }
                }
                return transforms;
            }
        }

        /// <summary>
        /// Get all of the crs' currently available in the steam in CoordinateReferenceSystemService.
        /// </summary>
        public IEnumerable<ICoordinateReferenceSystem> CoordinateReferenceSystems
        {
            get 
            {
                MakeCoordinateSystemsCatalog();
                // Systems are filed under several keys, for example authority and name, and the
                // set keeps each one only once.
                HashSet<ICoordinateReferenceSystem> crss = new HashSet<ICoordinateReferenceSystem>();
                foreach (DictionaryEntry e in m_CrsLookup)
                {
                    List<ICoordinateReferenceSystem> temp = e.Value as List<ICoordinateReferenceSystem>;
                    if (temp != null)
                    {
                        foreach (ICoordinateReferenceSystem f in temp)
                        {
                            if (!crss.Contains(f))
                            {
                                crss.Add(f);
                            }
                        }
                    }
                }
                return crss;
            }
        }

        #endregion

        #endregion
    }
}
