/*
 * Wraps the projection engine's projected, geographic and vertical coordinate system objects in a
 * coordinate reference system that the rest of the library can use. An instance is built from
 * well-known text, from a numeric factory code that is tried as ECEF first, or from an XML element
 * through Create. ToXml writes back the element layout that Create reads. Name, description, WKT,
 * units, authority code and the reference CRS are worked out on first use from whichever of the
 * three PE objects are present, and then cached in fields. When the ECEF system is in use, most
 * members pass the call on to m_EcefSystem.
 */
using System;
using System.Xml;

using ESRI.ArcGIS.PE;
using Velroren.Ocean.Basics;
using Velroren.Ocean.Geometry;
using Velroren.Ocean.Units;

namespace Velroren.Ocean.Coordinates.EsriDotNetEngine
{
    /// <summary>
    /// Which of the three PE fields are non-null decides how the instance is classified: a
    /// projected system also holds its base geographic system, while a geographic-only or
    /// vertical-only system leaves the projected field null.
    /// </summary>
    internal class LateBoundCoordinateReferenceSystemImpl : CoordinateReferenceSystemImpl, ILateBoundCoordinateReferenceSystem
    {
        #region Fields (10) 

        /// <summary>
        /// Set on its own for a geographic system, taken from the projected system's getGeogcs, or
        /// copied from the ECEF system.
        /// </summary>
        PeGeogcs m_peGeogCS;
        PeProjcs m_peProjCS;
        PeVertcs m_peVertCS;
        /// <summary>
        /// Captured by GetPeAuthority at construction time, and read by the AuthorityCode getter
        /// only while no code has been set explicitly.
        /// </summary>
        PeAuthority m_peAuthority;

        /// <summary>
        /// Cache for ReferenceCoordSys. It can point to this instance, to a newly built geographic
        /// CRS, or to a CRS passed to SetReferenceCoordSys.
        /// </summary>
        protected ICoordinateReferenceSystem m_ReferenceCoordSys;
        /// <summary>
        /// Unit caches stay null until the unit getters find a catalog match, so a failed lookup is
        /// tried again on the next get.
        /// </summary>
        protected IUnit m_NativeSurfaceUnit;
        protected IUnit m_NativeVerticalUnit;
        /// <summary>
        /// Holds the WKT passed to the constructor, kept as given, or the text PE generates on the
        /// first WellKnownText get.
        /// </summary>
        protected string m_WktString;
        protected string m_Name;
        protected string m_Description;

        #endregion Fields 

        #region Properties (6) 

        protected IUnit GetUnit(object obj, bool whut)
        {
            return null;
        }

        /// <summary>
        /// Passed on when ReferenceCoordSys builds the geographic reference CRS.
        /// </summary>
        internal CreationOptions Options { get; set; }

        /// <summary>
        /// Looks up PE metadata in the order projected, geographic, vertical, and the first hit
        /// wins. It turns the metadata's geographic extent into an area over the engine's WGS84. It
        /// returns null when there is no metadata or no extent.
        /// </summary>
        internal AreaImpl GetArea()
        {
            AreaImpl areaImpl = null;

            PeMetadata peMetadata = null;
            if (peMetadata == null && m_peProjCS != null)
                peMetadata = PeFactory.metadata(2, m_peProjCS.getCode());
            if (peMetadata == null && m_peGeogCS != null)
                peMetadata = PeFactory.metadata(1, m_peGeogCS.getCode());
            if (peMetadata == null && m_peVertCS != null)
                peMetadata = PeFactory.metadata(8, m_peVertCS.getCode());

            if (peMetadata != null)
            {
                PeGCSExtent prpe = peMetadata.getGCSExtent();
                if (prpe != null)
                {
                    string name = "ESRI area " + peMetadata.getName();
                    string description = "Extent from ERSI projection engine";
                    AuthorityCode authorityCode = new AuthorityCode("ESRI", peMetadata.getCode().ToString());
                    // The box is built from the left longitude, south latitude, right longitude
                    // and north latitude, in that order.
                    var spherBnd = new SphericalBox2(prpe.getLLon(), prpe.getSLat(), prpe.getRLon(), prpe.getNLat());
                    areaImpl = AreaImpl.Create(name, description, authorityCode, spherBnd, this.m_Engine.Wgs84, m_Engine);
                }
            }

            return areaImpl;
        }

        #endregion
        #region Methods (12) 

        /// <summary>
        /// Converts n projected points in xy to geographic coordinates through PE. z is only passed
        /// on in the ECEF case. A geographic-only system returns n with
        /// geographicSystemNotSupported and does not touch xy. A system with no PE objects returns
        /// 0 with referenceSystemNotFound.
        /// </summary>
        internal override int ConvertXyzToLle(double[] xy, double[] z, int n)
        {
            if (this.IsEcef)
            {
                int ret = m_EcefSystem.ConvertXyzToLle(xy, z, n);
                this.Status = m_EcefSystem.Status;
                return ret;
            }
            else if (m_peProjCS == null)
            {
                if (m_peGeogCS != null)
                {
                    Status = ReturnStatusCode.geographicSystemNotSupported;
                    return n;
                }
                else
                {
                    Status = ReturnStatusCode.referenceSystemNotFound;
                    return 0;
                }
            }
            else
            {
                int ret = PeCSTransformations.projToGeog(m_peProjCS, n, xy);
                // A partial conversion, for example 7 of 10 points, still returns 7, but the
                // status becomes peConversionFailure so the caller can tell it apart from full
                // success.
                if (ret != n)
                {
                    Status = ReturnStatusCode.peConversionFailure;
                    return ret;
                }
                Status = ReturnStatusCode.success;
                return ret;
            }
        }

        /// <summary>
        /// The inverse of ConvertXyzToLle, with the same ECEF delegation, the same geographic-only
        /// and not-found results, and the same handling of partial counts, using geogToProj.
        /// </summary>
        internal override int ConvertLleToXyz(double[] xy, double[] z, int n)
        {
            if (this.IsEcef)
            {
                int ret = m_EcefSystem.ConvertLleToXyz(xy, z, n);
                this.Status = m_EcefSystem.Status;
                return ret;
            }
            else if (m_peProjCS == null)
            {
                if (m_peGeogCS != null)
                {
                    Status = ReturnStatusCode.geographicSystemNotSupported;
                    return n;
                }
                else
                {
                    Status = ReturnStatusCode.referenceSystemNotFound;
                    return 0;
                }
            }
            else
            {
                int ret = PeCSTransformations.geogToProj(m_peProjCS, n, xy);
                if (ret != n)
                {
                    Status = ReturnStatusCode.peConversionFailure;
                    return ret;
                }
                Status = ReturnStatusCode.success;
                return ret;
            }
        }
        #endregion
        #region ICoordinateReferenceSystem Members

        /// <summary>
        /// Reads an element named ILateBoundCoordinateReferenceSystem. A WKT child takes priority.
        /// Without one, a defined EPSG or ESRI authority code with an integer code goes through the
        /// factory-code constructor, and the description is then applied, because that constructor
        /// takes none. When the element is null, has another name, or has neither usable WKT nor a
        /// usable code, both the returned status and lbcrs stay null.
        /// </summary>
        internal static ReturnStatus Create(XmlElement element, EngineImpl engine, out LateBoundCoordinateReferenceSystemImpl lbcrs)
        {
            lbcrs = null;
            ReturnStatus retStatus = null;
            string outerXml = string.Empty;

            if (element != null)
            {
                outerXml = element.InnerText;

                if (element.Name == "ILateBoundCoordinateReferenceSystem")
                {
                    string name = null;
                    string description = null;
                    AuthorityCode ac = AuthorityCode.Undefined;

                    if (element.Attributes["name"] != null)
                        name = element.Attributes["name"].Value;

                    if (element["Description"] != null)
                        description = element["Description"].InnerText;

                    if (element["AuthorityCode"] != null)
                        AuthorityCode.TryParse(element["AuthorityCode"].InnerText, out ac);

                    if (element["WKT"] != null)
                    {
                        string wkt = element["WKT"].InnerText;
                        lbcrs = new LateBoundCoordinateReferenceSystemImpl(name, description, ac, wkt, engine);
                        // The status comes from the constructor, so WKT that PE cannot parse
                        // yields an object whose status is peObjectInvalid.
                        retStatus = new ReturnStatus(lbcrs.Status, outerXml);
                    }
                    else if (ac.IsDefined)
                    {
                        if (ac.Authority == WellKnownAuthorities.EPSG || ac.Authority == WellKnownAuthorities.ESRI)
                        {
                            int factoryCode = 0;
                            if (Int32.TryParse(ac.Code, out factoryCode))
                            {
                                lbcrs = new LateBoundCoordinateReferenceSystemImpl(factoryCode, engine);

                                if (!string.IsNullOrEmpty(description))
                                    lbcrs.Description = description;

                                retStatus = new ReturnStatus(lbcrs.Status, outerXml);
                            }
                        }
                    }
                }
            }
            return retStatus;
        }

        /// <summary>
        /// Text that starts with PROJCS is parsed as a projected system, and its geographic system
        /// is taken from it. Any other text is tried as both a geographic and a vertical system. A
        /// defined authority code is stored through the setter. Otherwise the PE authority is
        /// captured so the AuthorityCode getter can derive a code later.
        /// </summary>
        internal LateBoundCoordinateReferenceSystemImpl(string name, string description, AuthorityCode authorityCode, string wellKnownText, EngineImpl engine)
            : base(engine)
        {
            m_Name = name;
            m_Description = description;

            m_WktString = wellKnownText;
            if (wellKnownText.StartsWith("PROJCS"))
            {
                PeProjcs peProjCS = PeProjcs.fromString(wellKnownText);
                m_peProjCS = peProjCS;
                if (m_peProjCS != null)
                    m_peGeogCS = m_peProjCS.getGeogcs();
            }
            else
            {
                m_peGeogCS = PeGeogcs.fromString(wellKnownText);
                m_peVertCS = PeVertcs.fromString(wellKnownText);
            }
            // The object is still constructed when parsing fails; only its status marks it as
            // invalid.
            if (m_peGeogCS == null && m_peProjCS == null && m_peVertCS == null)
            {
                Status = ReturnStatusCode.peObjectInvalid;
            }

            if (authorityCode.IsDefined)
                this.AuthorityCode = authorityCode;
            else
                m_peAuthority = GetPeAuthority(this);
        }

        /// <summary>
        /// A code recognised as ECEF builds an EcefSystem. Otherwise PE is asked for a projected
        /// system, then a geographic one, then a vertical one. Fields and the authority code are
        /// stored only while the status is success, and only the not-found branch here changes it.
        /// Codes above 32768 are labelled ESRI and the rest EPSG; for example, 4326 becomes
        /// EPSG:4326 and 40000 becomes ESRI:40000.
        /// </summary>
        internal LateBoundCoordinateReferenceSystemImpl(int factoryCode, EngineImpl engine)
            : base(engine)
        {
            // First, assume it's an ECEF factory code, since EcfFactory.geogcs() doesn't throw
            if (EcefSystem.IsEcefSystem(factoryCode))
            {
                m_EcefSystem = new EcefSystem(factoryCode, engine);
                // m_peGeogCS is assigned before SetupUnitConversion, because the ReferenceCoordSys
                // getter passed to it builds its result from that field.
                m_peGeogCS = m_EcefSystem.PeGeogCS;
                this.Status = m_EcefSystem.Status;

                m_EcefSystem.SetupUnitConversion(this.ReferenceCoordSys);
            }
            else
            {
                // If not, it may be a factory code for one of ESRI's proprietary projections
                PeVertcs peVertCS = null;
                PeGeogcs peGeogCS = null;
                PeProjcs peProjCS = null;

                peProjCS = PeFactory.projcs(factoryCode);
                if (peProjCS != null)
                    peGeogCS = peProjCS.getGeogcs();
                else
                    peGeogCS = PeFactory.geogcs(factoryCode);

                if (peProjCS == null && peGeogCS == null)
                {
                    peVertCS = PeFactory.vertcs(factoryCode);
                    if (peVertCS == null)
                        Status = ReturnStatusCode.referenceSystemNotFound;
                }

                if (Status == ReturnStatusCode.success)
                {
                    m_peProjCS = peProjCS;
                    m_peGeogCS = peGeogCS;
                    m_peVertCS = peVertCS;

                    string authCode = factoryCode.ToString();
                    string authName = WellKnownAuthorities.EPSG;
                    if (factoryCode > 32768)
                        authName = WellKnownAuthorities.ESRI;

                    AuthorityCode authorityCode = new AuthorityCode(authName, authCode);
                    this.AuthorityCode = authorityCode;
                }
            }

            // This runs after AuthorityCode is set, because the ECEF branch of GetPeAuthority
            // reads AuthorityCode.
            m_peAuthority = GetPeAuthority(this);
        }

        internal override bool IsVertical { get { return m_peVertCS != null && !IsEcef; } }

        /// <summary>
        /// A projected system also carries a geographic system, so the check for a null projected
        /// field keeps it from counting as spherical.
        /// </summary>
        internal override bool IsSpherical { get { return m_peGeogCS != null && m_peProjCS == null && !IsEcef; } }

        internal override bool IsProjected { get { return m_peProjCS != null && !IsEcef; } }

        /// <summary>
        /// The setter marks the system as user defined. The getter falls back to the PE object
        /// names in the order projected, geographic, vertical, and caches the result. It stays null
        /// and is looked up again if no PE object is present.
        /// </summary>
        public override string Name
        {
            set
            {
                m_Name = value;
                UserDefined = true;
            }
            get
            {
                if (this.IsEcef)
                    return m_EcefSystem.Name;

                if (m_Name == null)
                {
                    if (m_peProjCS != null)
                        m_Name = m_peProjCS.getName();
                    else if (m_peGeogCS != null)
                        m_Name = m_peGeogCS.getName();
                    else if (m_peVertCS != null)
                        m_Name = m_peVertCS.getName();
                }
                return m_Name;
            }
        }
        /// <summary>
        /// Customizable description
        /// </summary>
        public override string Description
        {
            set
            {
                m_Description = value;
            }
            // For a non-ECEF system, the getter never returns null: a missing description becomes
            // an empty string and is cached.
            get
            {
                if (this.IsEcef)
                    return m_EcefSystem.Description;

                if (m_Description == null)
                    m_Description = string.Empty;
                return m_Description;
            }
        }
        /// <summary>
        /// Maps a PE unit to a catalog unit, measuring against radians for angles or metres for
        /// lengths. A factor within 1e-8 of 1 returns the base unit. Next, a lookup by the PE
        /// unit's name is accepted only if its conversion factor matches. Last, every unit of the
        /// measurement is scanned for the nearest factor. For example, a unit named Foot with
        /// factor 0.3048 is taken by name if the catalog's Foot converts 1 to 0.3048 m; otherwise
        /// the scan picks the unit whose factor is nearest 0.3048.
        /// </summary>
        private IUnit GetUnit(PeUnit peunit, bool isSpherical)
        {
            IUnit retunit = null;
            if (peunit == null)
                return null;

            string unitName = peunit.getName();
            double peunitsf = peunit.getUnitFactor();

            IUnitCatalog catalog = m_Engine.UnitCatalog;
            if (catalog == null)
                return null;

            double EPS = 1.0E-8;

            IUnit baseunit;
            string measure;
            if (isSpherical)
            {
                baseunit = catalog.GetUnit("rad");
                measure = "Plane_Angle";
            }
            else
            {
                baseunit = catalog.GetUnit("m");
                measure = "Length";
            }

            if (Algorithm.AlmostEqual(peunitsf, 1.0, EPS))	// Common case: meters or radians
                retunit = baseunit;
            else
            {
                try
                {	// Faster than measure search, but may not be found
                    IUnit unit1 = catalog.GetUnit(unitName);
                    // The factor check stops a unit that shares the name but has a different size
                    // from being returned.
                    if (Algorithm.AlmostEqual(catalog.GetConverter(unit1, baseunit).Convert(1.0), peunitsf, EPS))
                        retunit = unit1;
                }
                catch (Exception)
                { };	// catalog.GetUnit() can throw an exception, catch it
            }

            // Starting far from any real factor makes the first unit scanned become the initial
            // best candidate.
            double tmpsfdist = 1.0E10;
            IUnitMeasurement unitMeasurement = catalog.GetUnitMeasurement(measure);

            if (retunit == null && unitMeasurement != null)
            {
                foreach (var unit1 in unitMeasurement.Units)
                {
                    double sf1 = catalog.GetConverter(unit1, baseunit).Convert(1.0);

                    if (Math.Abs(sf1 - peunitsf) < Math.Abs(tmpsfdist - peunitsf))	// Closer to peunitsf
                    {
                        retunit = unit1;
                        tmpsfdist = sf1;
                    }
                }
                // The nearest unit is rejected unless it is within 1e-8 of the PE factor, so the
                // method returns null instead of a near miss.
                if (retunit != null && !Algorithm.AlmostEqual(tmpsfdist, peunitsf, EPS))	// Not really a match
                    retunit = null;
            }
            return retunit;
        }

        /// <summary>
        /// Projected systems use a linear unit and geographic systems an angular one. If the
        /// catalog has no match, the getter records unitIdNotFoundInUnitCatalog and a message and
        /// returns null. It throws only when PE gives no unit at all.
        /// </summary>
        public override IUnit NativeSurfaceUnit
        {
            get
            {
                if (this.IsEcef)
                    return m_EcefSystem.NativeSurfaceUnit;

                if (m_NativeSurfaceUnit == null)
                {
                    if (m_peProjCS != null)
                    {
                        PeUnit peunit = m_peProjCS.getUnit();
                        if (peunit == null)
                            throw new InvalidOperationException("Failed to query for the projected unit.");

                        m_NativeSurfaceUnit = GetUnit(peunit, false);	// not isSpherical

                        if (m_NativeSurfaceUnit == null)
                        {
                            m_Status = ReturnStatusCode.unitIdNotFoundInUnitCatalog;
                            m_ErrorFullMessage = "Can't find " + peunit.getName() + " with scale factor " + peunit.getUnitFactor() + " in unit catalog.";
                        }
                    }
                    else if (m_peGeogCS != null)
                    {
                        PeUnit peunit = m_peGeogCS.getUnit();
                        if (peunit == null)
                            throw new InvalidOperationException("Failed to query for the projected unit.");

                        m_NativeSurfaceUnit = GetUnit(peunit, true);	// isSpherical

                        if (m_NativeSurfaceUnit == null)
                        {
                            m_Status = ReturnStatusCode.unitIdNotFoundInUnitCatalog;
                            m_ErrorFullMessage = "Can't find " + peunit.getName() + " with scale factor " + peunit.getUnitFactor() + " in unit catalog.";
                        }
                    }
                }
                return m_NativeSurfaceUnit;
            }
        }

        /// <summary>
        /// Returns null for a system with no vertical part. Otherwise it resolves the vertical PE
        /// unit as a length, with the same error recording and retry-on-null behaviour as
        /// NativeSurfaceUnit.
        /// </summary>
        public override IUnit NativeVerticalUnit
        {
            get
            {
                if (this.IsEcef)
                    return m_EcefSystem.NativeVerticalUnit;

                if (m_NativeVerticalUnit == null && m_peVertCS != null)
                {
                    PeUnit peunit = m_peVertCS.getUnit();
                    if (peunit == null)
                        throw new InvalidOperationException("Failed to query for the vertical unit.");

                    m_NativeVerticalUnit = GetUnit(peunit, false);	// not isSpherical

                    if (m_NativeVerticalUnit == null)
                    {
                        m_Status = ReturnStatusCode.unitIdNotFoundInUnitCatalog;
                        m_ErrorFullMessage = "Can't find " + peunit.getName() + " with scale factor " + peunit.getUnitFactor() + " in unit catalog.";
                    }
                }
                return m_NativeVerticalUnit;
            }
        }

        /// <summary>
        /// The type of the coordinate reference system.
        /// </summary>
        public override string CoordinateReferenceSystemType
        {
            // Joins the type strings with single spaces and trims the result. A geographic system
            // with a vertical part yields the geographic and vertical type strings separated by
            // one space. A system with no PE objects yields an empty string.
            get
            {
                string ret = string.Empty;
                if (IsEcef)
                    ret = m_EcefSystem.CoordinateReferenceSystemType;
                else
                {
                    if (m_peProjCS != null)
                        ret += " " + CoordinateReferenceSystemTypes.Projected;
                    else if (m_peGeogCS != null)
                        ret += " " + CoordinateReferenceSystemTypes.Geographic2D;

                    if (m_peVertCS != null)
                        ret += " " + CoordinateReferenceSystemTypes.Vertical;
                }

                return ret.Trim();
            }
        }

        #endregion
        #region Object Overrides
        public override string ToString()
        {
            return this.Name;
        }
        /// <summary>
        /// The hash comes from the base class. Equals returns true only when base.Equals already
        /// holds or both references are the same.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        /// <summary>
        /// The checks run in order: null, same reference, base equality, same concrete type with an
        /// equal authority code, and finally equal behaviour of the PE objects.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            // If both compared references point to the same instance, then return true.
            if (object.ReferenceEquals(this, obj))
                return true;
            if (!base.Equals(obj))
                return false;

            LateBoundCoordinateReferenceSystemImpl lbcrs = obj as LateBoundCoordinateReferenceSystemImpl;
            if (lbcrs != null)
            {
                if (!this.AuthorityCode.Equals(lbcrs.AuthorityCode))
                    return false;
            }
            else
                return false;

            if (!EqualsInBehavior(obj as ICoordinateReferenceSystem))
                return false;

            return true;
        }
        /// <summary>
        /// Equal behavior otheristics -- only need to check a few items of many.
        /// </summary>
        /// <param name="other"></param>
        public override bool EqualsInBehavior(ICoordinateReferenceSystem other)
        {
            if (other == null)
                return false;

            // Only another instance of this class can compare equal. Each of the geographic,
            // projected and vertical objects must be present in both or absent in both. The
            // geographic comparison ignores the system names, and projected systems are compared
            // with isEqualNoName.
            var lbcrs = other as LateBoundCoordinateReferenceSystemImpl;
            if (lbcrs != null)
            {
                if ((m_peGeogCS == null) != (lbcrs.m_peGeogCS == null))
                    return false;
                if (m_peGeogCS != null && lbcrs.m_peGeogCS != null)
                {
                    string geounitname = m_peGeogCS.getName();
                    // Must strip GEOGCS[" ... name ... "," ... rest of WKT ...
                    string lbcrsGeo = lbcrs.m_peGeogCS.toString(1);
                    // Text such as GEOGCS["Other",DATUM[...]] is cut at the quote-comma that ends
                    // the name, and this system's name is put in its place before parsing. If no
                    // such position is found after the start, the two are treated as unequal.
                    int commaidx = lbcrsGeo.IndexOf("\",");
                    if (commaidx <= 0)
                        return false;
                    PeGeogcs peGeog = PeGeogcs.fromString("GEOGCS[\"" + geounitname + lbcrsGeo.Substring(commaidx));
                    if (peGeog == null)
                        return false;
                    if (!m_peGeogCS.isEqual(peGeog))
                        return false;
                }
                if ((m_peProjCS == null) != (lbcrs.m_peProjCS == null))
                    return false;
                if (m_peProjCS != null && !m_peProjCS.isEqualNoName(lbcrs.m_peProjCS))
                    return false;
                if ((m_peVertCS == null) != (lbcrs.m_peVertCS == null))
                    return false;
                if (m_peVertCS != null && !m_peVertCS.isEqual(lbcrs.m_peVertCS))
                    return false;
            }
            else
                return false;

            return true;
        }

        /// <summary>
        /// Delegates unchanged to the base implementation.
        /// </summary>
        public override string ToStringForStorage(bool verboseWKT)
        {
            return base.ToStringForStorage(verboseWKT);
        }

        /// <summary>
        /// Well-known-text representation of the coordinated reference system
        /// </summary>
        public override string WellKnownText
        {
            // ECEF systems delegate. Otherwise the WKT given to the constructor is returned as it
            // was, or PE text is generated in the order projected, geographic, vertical, and
            // cached.
            get
            {
                if (this.IsEcef)
                    return m_EcefSystem.WellKnownText;

                if (m_WktString == null)
                {
                    if (m_peProjCS != null)
                        m_WktString = m_peProjCS.toString(1);
                    else if (m_peGeogCS != null)
                        m_WktString = m_peGeogCS.toString(1);
                    else if (m_peVertCS != null)
                        m_WktString = m_peVertCS.toString(1);
                }

                return m_WktString;
            }
        }
        #endregion
        /// <summary>
        /// Higher dimension CRS from the low dimension one
        /// </summary>
        public override ICoordinateReferenceSystem ReferenceCoordSys
        {
            get
            {
                // A non-ECEF system without a projected part is its own reference. Otherwise a CRS
                // is built from the geographic WKT through the coordinate service with Options. If
                // that creation gives null, the cache stays empty and creation is tried again on
                // the next get.
                if (m_ReferenceCoordSys == null)
                {
                    if (m_peProjCS == null && (m_peGeogCS != null || m_peVertCS != null) && !IsEcef)
                    {
                        m_ReferenceCoordSys = this;
                    }
                    else if (m_peGeogCS != null)
                    {
                        String geogCSWKT = m_peGeogCS.toString(1);
                        ILateBoundCoordinateReferenceSystem referenceCRS = null;
                        ((ICoordinateService)Engine).CreateLateBoundCoordinateReferenceSystem(
                            null, null, AuthorityCode.Undefined, geogCSWKT, out referenceCRS, this.Options);
                        m_ReferenceCoordSys = referenceCRS;
                    }
                }
                return m_ReferenceCoordSys;
            }
        }

        /// <summary>
        /// Accepts a Geographic2D or Geographic3D system only if it behaves like a CRS built from
        /// this system's own geographic WKT. In that case it replaces the cached reference and
        /// returns true; otherwise it returns false and the cache is unchanged.
        /// </summary>
        public bool SetReferenceCoordSys(ILateBoundCoordinateReferenceSystem gcs)
        {
            if (gcs != null &&
                (gcs.CoordinateReferenceSystemType == CoordinateReferenceSystemTypes.Geographic2D ||
                gcs.CoordinateReferenceSystemType == CoordinateReferenceSystemTypes.Geographic3D))
            {
                if (m_peGeogCS != null)
                {
                    string geogCSWKT = m_peGeogCS.toString(1);
                    ILateBoundCoordinateReferenceSystem referenceCRS = null;
                    ((ICoordinateService)Engine).CreateLateBoundCoordinateReferenceSystem(
                        null, null, AuthorityCode.Undefined, geogCSWKT, out referenceCRS);

                    if (referenceCRS != null && referenceCRS.EqualsInBehavior(gcs))
                    {
                        m_ReferenceCoordSys = gcs;
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Writes the name attribute, an optional Description, an optional AuthorityCode and, when
        /// needed, the WKT. Create reads the WKT first, so an element without WKT depends on its
        /// EPSG or ESRI code being resolvable when it is loaded.
        /// </summary>
        public override XmlElement ToXml(XmlDocument doc)
        {
            XmlElement lbcrs = doc.CreateElement("ILateBoundCoordinateReferenceSystem");

            XmlAttribute attrAttribute = doc.CreateAttribute("name");
            attrAttribute.Value = Name;
            lbcrs.Attributes.Append(attrAttribute);

            if (!string.IsNullOrEmpty(Description))
            {
                XmlElement e = doc.CreateElement("Description");
                XmlText text = doc.CreateTextNode(Description);
                e.AppendChild(text);
                lbcrs.AppendChild(e);
            }
            AuthorityCode ac = AuthorityCode;
            if (ac.IsDefined)
            {
                XmlElement e = doc.CreateElement("AuthorityCode");
                XmlText text = doc.CreateTextNode(ac.GetTextualRepresentation());
                e.AppendChild(text);
                lbcrs.AppendChild(e);
            }

            // The whole document's markup built so far is searched, so VerboseWKT appearing
            // anywhere in it forces WKT for every system written.
            bool writeWkt = doc.InnerXml.Contains("VerboseWKT");
            writeWkt |= (ac.Authority != WellKnownAuthorities.ESRI && ac.Authority != WellKnownAuthorities.EPSG);
            // An EPSG or ESRI code that the engine cannot resolve still gets WKT, so the element
            // can be rebuilt.
            if (!writeWkt && !string.IsNullOrEmpty(ac.Code) && m_Engine != null)
            {
                ICoordinateReferenceSystem crs = null;
                m_Engine.GetCoordinateReferenceSystem(ac.Code, out crs);
                writeWkt = (crs == null);
            }
            if (writeWkt)
            {
                XmlElement e = doc.CreateElement("WKT");
                XmlText text = doc.CreateTextNode(WellKnownText);
                lbcrs.AppendChild(e);
                e.AppendChild(text);
            }
            return lbcrs;
        }
        #region Properties (1)
        protected AuthorityCode m_AuthorityCode;
        protected bool m_AuthorityCodeIsSet;

        /// <summary>
        /// The code is derived once and then cached. The setter also marks it as set, so an
        /// explicit code is never overwritten. The sources are tried in order: the ECEF system, the
        /// captured PE authority, then the PE object's own code or a PeFactory lookup, using the
        /// same split as the constructor where codes above 32768 become ESRI and the rest EPSG.
        /// </summary>
        public override AuthorityCode AuthorityCode
        {
            get
            {
                if (!m_AuthorityCodeIsSet)
                {
                    string authName = string.Empty;
                    string authCode = string.Empty;

                    if (this.IsEcef)
                    {
                        AuthorityCode ac = this.m_EcefSystem.AuthorityCode;
                        authName = ac.Authority;
                        authCode = ac.Code;
                    }
                    else if (m_peAuthority != null)
                    {
                        int code = m_peAuthority.getCode();
                        // A code of zero or below leaves the code empty, so the result is
                        // Undefined even though the authority name was read.
                        if (code > 0)
                            authCode = code.ToString();
                        authName = m_peAuthority.getName();
                    }
                    else
                    {
                        int factoryCode = 0;
                        if (m_peProjCS != null)
                        {
                            factoryCode = m_peProjCS.getCode();
                            if (factoryCode < 1)
                                factoryCode = PeFactory.getCode(m_peProjCS);
                        }
                        else if (m_peGeogCS != null)
                        {
                            factoryCode = m_peGeogCS.getCode();
                            if (factoryCode < 1)
                                factoryCode = PeFactory.getCode(m_peGeogCS);
                        }
                        else if (m_peVertCS != null)
                        {
                            factoryCode = m_peVertCS.getCode();
                            if (factoryCode < 1)
                                factoryCode = PeFactory.getCode(m_peVertCS);
                        }

                        if (factoryCode < 1)
                        {
                            authCode = string.Empty;
                        }
                        else
                        {
                            authCode = factoryCode.ToString();
                            authName = WellKnownAuthorities.EPSG;
                            if (factoryCode > 32768)
                                authName = WellKnownAuthorities.ESRI;
                        }
                    }
                    if (string.IsNullOrEmpty(authCode))
                    {
                        m_AuthorityCode = AuthorityCode.Undefined;
                    }
                    else
                    {
                        AuthorityCode ac = new AuthorityCode(authName, authCode);
                        m_AuthorityCode = ac;
                    }
                    m_AuthorityCodeIsSet = true;
                }
                return m_AuthorityCode;
            }
            set
            {
                m_AuthorityCodeIsSet = true;
                m_AuthorityCode = value;
            }
        }
        #endregion Properties

        /// <summary>
        /// For ECEF, a PE authority is built from AuthorityCode, and int.Parse needs its code to be
        /// an integer string. For other systems, the authority comes from the first PE object
        /// present, in the order projected, geographic, vertical.
        /// </summary>
        private static PeAuthority GetPeAuthority(LateBoundCoordinateReferenceSystemImpl lbimpl)
        {
            PeAuthority peAuthority = null;
            if (lbimpl != null)
            {
                if (lbimpl.IsEcef)
                {
                    AuthorityCode ac = lbimpl.AuthorityCode;
                    peAuthority = new PeAuthority(ac.Authority, int.Parse(ac.Code), "");
                }
                else if (lbimpl.m_peProjCS != null)
                    peAuthority = lbimpl.m_peProjCS.getAuth();
                else if (lbimpl.m_peGeogCS != null)
                    peAuthority = lbimpl.m_peGeogCS.getAuth();
                else if (lbimpl.m_peVertCS != null)
                    peAuthority = lbimpl.m_peVertCS.getAuth();
            }
            return peAuthority;
        }
    }
}
