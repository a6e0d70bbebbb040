/*
 * Implements a geocentric system for the one code it knows, 4978, converting in place between
 * Cartesian X, Y, Z and longitude, latitude and ellipsoidal height with the PE library's PeMath
 * routines. The constructor fixes the code, texts and ellipsoid parameters and looks up a PE
 * geographic system used for equality. A reference system can be registered with
 * SetupUnitConversion; converters between its native units and the radians and meters used around
 * the PeMath calls are built lazily at the next conversion. Both conversion methods take
 * interleaved pairs in the first array and one value per point in the second.
 */
using System;
using System.Linq;
using System.Text;
using ESRI.ArcGIS.PE;
using Velroren.Ocean.Coordinates;
using Velroren.Ocean.Geometry;
using Velroren.Ocean.Basics;
using Velroren.Ocean.Units;
namespace Velroren.Ocean.Coordinates.EsriDotNetEngine
{
    class EcefSystem
    {
        /// <summary>
        /// Pre converters map the reference system's units to radians and meters before PeMath;
        /// post converters map PeMath's results back. A null converter means that step is skipped.
        /// </summary>
        private IUnitConverter m_PreConverterLL;
        private IUnitConverter m_PreConverterE;
        private IUnitConverter m_PostConverterLL;
        private IUnitConverter m_PostConverterE;
        private ICoordinateReferenceSystem m_ReferenceCoordSys;
        /// <summary>
        /// True when a reference system has been registered but the converters have not yet been
        /// rebuilt for it.
        /// </summary>
        private bool m_DelaySetupUnitConversion;

        private String m_Name;
        private String m_Description;

        private String m_Code;

        private EngineImpl m_Engine;

        private IUnit m_NativeSurfaceUnit;
        private IUnit m_NativeVerticalUnit;
        private Double m_Semimajor;
        private Double m_Eccentricity;
        private PeGeogcs m_peGeogCS;
 
        public EcefSystem(Int32 ecefCode, EngineImpl engine)
        {
            m_Engine = engine;
            m_Name = null;
            m_Description = null;
            m_Code = null;
            m_peGeogCS = null;

            Status = ReturnStatusCode.Ok;
            m_Semimajor = 0.0;
            m_Eccentricity = 0.0;
            m_PreConverterLL = null;
            m_PreConverterE = null;
            m_PostConverterLL = null;
            m_PostConverterE = null;
            m_DelaySetupUnitConversion = false;

            // Only 4978 is known; any other code sets Status to CodeInvalid.
            Int32 geogcscode = 0;
            switch (ecefCode)
            {
                case 4978:
                    m_Code = "4978";
                    m_Name = "WGS 84 (geocentric)";
                    m_Description = "Geocentric coordinate system, geodetic 1984";
                    m_Semimajor = 6378137.0;
                    m_Eccentricity = 0.00669437999014;
                    geogcscode = 4326;
                    break;
                default:
                    Status = ReturnStatusCode.CodeInvalid;
                    break;
            }

            // The PE geographic system is what EqualsCoordinateSystem compares; a null result from
            // the factory also marks the code invalid.
            m_peGeogCS = PeFactory.geogcs(geogcscode);
            if (m_peGeogCS == null)
            {
                Status = ReturnStatusCode.CodeInvalid;
            }
        }

        public IEngine Engine
        {
            get { return m_Engine; }
        }

        public ReturnStatusCode Status { get; set; }

        /// <summary>
        /// Runs at most once per registration: it clears the pending flag first, then builds
        /// converters from the reference system's native surface unit to radians and from its
        /// vertical unit to meters, and back. With no reference system, all converters are cleared.
        /// </summary>
        private void SetupUnitConversion()
        {
            if (m_DelaySetupUnitConversion)
            {
                m_DelaySetupUnitConversion = false;
                if (m_ReferenceCoordSys != null)
                {
                    IUnit nativesurfaceunit = m_ReferenceCoordSys.NativeSurfaceUnit;
                    IUnit nativeverticalunit = m_ReferenceCoordSys.NativeVerticalUnit;

                    IUnit radunit = GetUnit("rad");
                    IUnit meterunit = GetUnit("m");

                    m_PreConverterLL = GetConverter(nativesurfaceunit, radunit);
                    m_PreConverterE = GetConverter(nativeverticalunit, meterunit);
                    m_PostConverterLL = GetConverter(radunit, nativesurfaceunit);
                    m_PostConverterE = GetConverter(meterunit, nativeverticalunit);
                }
                else
                {
                    m_PreConverterLL = null;
                    m_PreConverterE = null;
                    m_PostConverterLL = null;
                    m_PostConverterE = null;
                }
            }
        }

        /// <summary>
        /// Only records the system; the converters are built on the next conversion call, so the
        /// reference system's units are read then, not now.
        /// </summary>
        public void SetupUnitConversion(ICoordinateReferenceSystem referenceCoordSys)
        {
            m_ReferenceCoordSys = referenceCoordSys;
            m_DelaySetupUnitConversion = true;
        }

        public static Int32[] GetEcefCodes()
        {
            return new Int32[] { 4978 };
        }

        public PeGeogcs PeGeogCS
        {
            get { return m_peGeogCS; }
        }

        public AuthorityCode AuthorityCode
        {
            get { return new AuthorityCode(WellKnownAuthorities.EPSG, m_Code); }
        }

        public override String ToString()
        {
            return Name;
        }

        public static Boolean IsEcefSystem(Int32 code)
        {
            return code == 4978;
        }

        public override int GetHashCode()
        {
            return m_Code == null ? 0 : m_Code.GetHashCode();
        }

        /// <summary>
        /// Unlike the base class's XML form, the storage text of a geocentric system ends with just
        /// its code after the engine name and PE version.
        /// </summary>
        public String ToStringForStorage()
        {
            return Engine.Name + "," + PeVersion.PeVersion_9_3_1.ToString() + ": " + m_Code;
        }

        public String Name
        {
            get { return m_Name; }
        }

        public String Description
        {
            get { return m_Description; }
        }

        internal IUnit GetUnit(String strUnit)
        {
            return m_Engine.UnitCatalog.GetUnit(strUnit);
        }

        internal IUnitConverter GetConverter(IUnit from, IUnit to)
        {
            IUnitConverter converter = null;
            if (from != null && to != null)
            {
                converter = m_Engine.UnitCatalog.GetConverter(from, to);
                if (converter != null)
                {
                    // Converters that map 1 to 1 are dropped so the conversion loops are skipped.
                    // float.Epsilon is the smallest positive float, far below the spacing of
                    // doubles near 1, so only a result of exactly 1 counts.
                    if (Math.Abs(converter.Convert(1) - 1) < float.Epsilon)
                    {
                        converter = null;
                    }
                }
            }
            return converter;
        }

        /// <summary>
        /// Geocentric coordinates are lengths on every axis, so both native units are meters,
        /// looked up once from the engine's unit catalog.
        /// </summary>
        public IUnit NativeSurfaceUnit
        {
            get
            {
                if (m_NativeSurfaceUnit == null)
                {
                    m_NativeSurfaceUnit = GetUnit("m");
                }
                return m_NativeSurfaceUnit;
            }
        }
        public IUnit NativeVerticalUnit
        {
            get
            {
                if (m_NativeVerticalUnit == null)
                {
                    m_NativeVerticalUnit = GetUnit("m");
                }
                return m_NativeVerticalUnit;
            }
        }

        public String CoordinateReferenceSystemType
        {
            get { return CoordinateReferenceSystemTypes.Geocentric; }
        }

        public String WellKnownText
        {
            get { return String.Empty; }
        }

        public override bool Equals(object obj)
        {
            return EqualsCoordinateSystem(obj as EcefSystem);
        }

        /// <summary>
        /// Works in place on n points: xy[2i] and xy[2i+1] hold X and Y on input and longitude and
        /// latitude on output, while z[i] holds Z and then height. xy needs at least 2n entries and
        /// z at least n.
        /// </summary>
        public int ConvertXyzToLle(double[] xy, double[] z, int n)
        {
            for (int i = 0; i < n; i++)
            {
                PeDouble lat = new PeDouble();
                PeDouble lon = new PeDouble();
                PeDouble ell = new PeDouble();

                PeMath.cart_to_curv(m_Semimajor, m_Eccentricity, xy[i * 2], xy[i * 2 + 1], z[i], lat, lon, ell);

                // PeMath reports latitude first, so it goes to the odd slot and longitude to the
                // even slot, keeping longitude-first pairs.
                xy[i * 2 + 1] = lat.val;
                xy[i * 2] = lon.val;
                z[i] = ell.val;
            }

            // Unit conversion comes after the math here, turning PeMath's radians and meters into
            // the reference system's native units.
            SetupUnitConversion();
            if (m_PostConverterLL != null)
            {
                for (int i = 0; i < n; i++)
                {
                    xy[i * 2] = m_PostConverterLL.Convert(xy[i * 2]);
                    xy[i * 2 + 1] = m_PostConverterLL.Convert(xy[i * 2 + 1]);
                }
            }
            if (m_PostConverterE != null)
            {
                for (int i = 0; i < n; i++)
                {
                    z[i] = m_PostConverterE.Convert(z[i]);
                }
            }
            // Status is reset to Ok and n is returned as the count converted.
            Status = ReturnStatusCode.Ok;
            return n;
        }

        public int ConvertLleToXyz(double[] ll, double[] e, int n)
        {
            // The reverse order: inputs are first brought to radians and meters, then PeMath turns
            // them into X, Y, Z.
            SetupUnitConversion();
            if (m_PreConverterLL != null)
            {
                for (int i = 0; i < n; i++)
                {
                    ll[i * 2] = m_PreConverterLL.Convert(ll[i * 2]);
                    ll[i * 2 + 1] = m_PreConverterLL.Convert(ll[i * 2 + 1]);
                }
            }
            if (m_PreConverterE != null)
            {
                for (int i = 0; i < n; i++)
                {
                    e[i] = m_PreConverterE.Convert(e[i]);
                }
            }
            for (int i = 0; i < n; i++)
            {
                PeDouble x = new PeDouble();
                PeDouble y = new PeDouble();
                PeDouble z = new PeDouble();

                // Latitude is taken from the odd slot and longitude from the even slot, matching
                // the layout ConvertXyzToLle writes.
                PeMath.curv_to_cart(m_Semimajor, m_Eccentricity, ll[i * 2 + 1], ll[i * 2], e[i], x, y, z);

                ll[i * 2] = x.val;
                ll[i * 2 + 1] = y.val;
                e[i] = z.val;
            }
            Status = ReturnStatusCode.Ok;
            return n;
        }

        /// <summary>
        /// Two systems match when both have or both lack a PE geographic system, those systems are
        /// equal by PeGeogcs.isEqual, and their code strings are equal.
        /// </summary>
        public bool EqualsCoordinateSystem(EcefSystem other)
        {
            if (other == null)
            {
                return false;
            }

            if ((m_peGeogCS == null) != (other.m_peGeogCS == null))
            {
                return false;
            }

            if (m_peGeogCS != null && other.m_peGeogCS != null && !m_peGeogCS.isEqual(other.m_peGeogCS))
            {
                return false;
            }

            if (!m_Code.Equals(other.m_Code))
            {
                return false;
            }

            return true;
        }
    }
}
