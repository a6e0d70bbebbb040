/*
 * Supplies the shared base for this engine's coordinate reference systems: default answers that
 * subclasses override, value equality and hashing, a storage string, and a process-wide catalog of
 * factory systems keyed by code. When m_EcefSystem is set, the object stands for a geocentric
 * system, and equality, hashing and storage all defer to that EcefSystem instead of name,
 * description and authority code. Storage text is the engine name and PE version, followed by
 * either the geocentric code or the XML the subclass's ToXml produces. The static catalog is read
 * and written only under a lock on the dictionary itself.
 */
using System;
using System.Text;
using System.Xml;
using System.Xml.Schema;

using Velroren.Ocean.Units;
using Velroren.Ocean.Core;
using Velroren.Ocean.Geometry;
using Velroren.Ocean.Basics;
using Velroren.Ocean.Coordinates;

using ESRI.ArcGIS;
using ESRI.ArcGIS.PE;

namespace Velroren.Ocean.Coordinates.EsriDotNetEngine
{
    abstract class CoordinateReferenceSystemImpl : ICoordinateReferenceSystem, IEngineSource
    {
        #region MEMBERS

        protected EngineImpl m_Engine;
        protected Boolean m_UserDefined;
        /// <summary>
        /// Records whether m_UserDefined holds a real value; UserDefined computes it from the
        /// authority code on first read unless the setter ran first.
        /// </summary>
        protected Boolean m_UserDefinedIsSet;
        protected ReturnStatusCode m_Status;
        protected String m_ErrorFullMessage;
        /// <summary>
        /// Non-null only for geocentric systems; its presence is what IsEcef reports, and it takes
        /// over equality, hashing and storage.
        /// </summary>
        protected EcefSystem m_EcefSystem;
        #endregion

        #region CONSTRUCTOR
        internal CoordinateReferenceSystemImpl(EngineImpl engine)
        {
            m_Engine = engine;
            m_Status = 0;
            m_UserDefined = false;
            m_UserDefinedIsSet = false;
        }
        #endregion

        #region COORDINATE SYSTEM INTERFACE
        /// <summary>
        /// Default for types without coordinate conversion: it leaves the arrays untouched, returns
        /// 0 points converted and leaves NotAvailableForThisEngine in Status for the caller to
        /// check.
        /// </summary>
        internal virtual int ConvertXyzToLle(double[] xy, double[] z, int n)
        {
            int retval = 0;
            Status = ReturnStatusCode.NotAvailableForThisEngine;
            return retval;
        }

        internal virtual int ConvertLleToXyz(double[] xy, double[] z, int n)
        {
            int retval = 0;
            Status = ReturnStatusCode.NotAvailableForThisEngine;
            return retval;
        }

        /// <summary>
        /// Classification defaults, all false; subclasses that know their kind override these.
        /// </summary>
        internal virtual bool IsVertical
        {
            get { return false; }
        }

        internal virtual bool IsSpherical
        {
            get { return false; }
        }

        internal virtual bool IsProjected
        {
            get { return false; }
        }

        public Boolean IsEcef
        {
            get
            {
                return m_EcefSystem != null;
            }
        }

        internal ReturnStatusCode Status
        {
            get { return m_Status; }
            set { m_Status = value; }
        }
        #endregion

        #region OVERRIDES

        public override String ToString()
        {
            return Name;
        }
        public override int GetHashCode()
        {
            // Every geocentric system hashes to 1 because Equals compares them through EcefSystem
            // rather than by name; the others hash by Name, with null or empty giving 0.
            if (IsEcef)
            {
                return 1;
            }
            return String.IsNullOrEmpty(Name) ? 0 : Name.GetHashCode();
        }
        public override bool Equals(Object obj)
        {
            if (this == obj)
            {
                return true;
            }

            CoordinateReferenceSystemImpl that = obj as CoordinateReferenceSystemImpl;
            if (that == null)
            {
                return false;
            }

            // If this is geocentric, only the two EcefSystem objects decide; a non-geocentric
            // other passes null, which EcefSystem.EqualsCoordinateSystem rejects.
            if (IsEcef)
            {
                return m_EcefSystem.EqualsCoordinateSystem(that.m_EcefSystem);
            }
            else if (that.IsEcef)
            {
                return false;
            }

            // The two checks per text field treat null and empty alike: this Name empty and that
            // Name "A" skips the first test but fails the second, while two empty names pass both.
            if (!String.IsNullOrEmpty(Name) && !Name.Equals(that.Name))
            {
                return false;
            }

            if (String.IsNullOrEmpty(Name) != String.IsNullOrEmpty(that.Name))
            {
                return false;
            }

            if (!String.IsNullOrEmpty(Description) && !Description.Equals(that.Description))
            {
                return false;
            }

            if (String.IsNullOrEmpty(Description) != String.IsNullOrEmpty(that.Description))
            {
                return false;
            }

            if (!(this.AuthorityCode.Equals(that.AuthorityCode)))
            {
                return false;
            }

            return true;
        }

        #endregion

        #region SERIALIZATION
        public virtual string ToStringForStorage(bool verboseWKT)
        {
            if (IsEcef)
            {
                return m_EcefSystem.ToStringForStorage();
            }

            // The XML form is built in a fresh document: an optional VerboseWKT processing
            // instruction first, then the subclass's root element from ToXml, so only ToXml
            // differs per subclass.
            System.Xml.XmlDocument xmldoc = new System.Xml.XmlDocument();
            XmlNode vb = null;
            if (verboseWKT)
            {
                vb = xmldoc.CreateNode(XmlNodeType.ProcessingInstruction, "VerboseWKT", "");
                xmldoc.AppendChild(vb);
            }

            XmlElement xmlelement = this.ToXml(xmldoc);
            xmldoc.AppendChild(xmlelement);

            StringBuilder sb = new StringBuilder();
            // The writer is flushed before the builder is read so all content is in it; the text
            // is prefixed with the engine name, a comma, the PE version's text and ": ".
            XmlWriter xw = XmlWriter.Create(sb);
            xmldoc.WriteContentTo(xw);
            xw.Flush();
            return Engine.Name + "," + PeVersion.PeVersion_9_3_1.ToString() + ": " + sb.ToString();
        }
        #endregion

        #region ICoordinateReferenceSystem Members

        public void Dispose()
        {
        }

        public IEngine Engine
        {
            get { return m_Engine; }
        }

        public virtual String Name
        {
            get { return String.Empty; }
            set { }
        }

        public virtual String Description
        {
            get { return String.Empty; }
            set
            {
                // Types that keep no description reject writes with NotImplementedException;
                // subclasses that store one override both accessors.
                throw new NotImplementedException();
            }
        }

        public virtual AuthorityCode AuthorityCode { get; set; }

        public virtual IUnit NativeSurfaceUnit
        {
            get { return null; }
        }

        public virtual IUnit NativeVerticalUnit
        {
            get { return null; }
        }

        public virtual String CoordinateReferenceSystemType
        {
            get { return String.Empty; }
        }

        public virtual String WellKnownText
        {
            get { return String.Empty; }
        }

        public virtual Boolean EqualsInBehavior(ICoordinateReferenceSystem other)
        {
            return false;
        }

        public virtual ICoordinateReferenceSystem ReferenceCoordSys
        {
            get { return null; }
        }

        /// <summary>
        /// Decided once: on first read with no prior set, a null or empty authority code makes the
        /// system user defined; later changes to AuthorityCode do not revisit this, and the setter
        /// always wins.
        /// </summary>
        public Boolean UserDefined
        {
            get
            {
                if (!m_UserDefinedIsSet)
                {
                    m_UserDefined = String.IsNullOrEmpty(AuthorityCode.Code) ? true : false;
                    m_UserDefinedIsSet = true;
                }
                return m_UserDefined;
            }
            set
            {
                m_UserDefined = value;
                m_UserDefinedIsSet = true;
            }
        }
        #endregion

        /// <summary>
        /// Each subclass writes its own root element; ToStringForStorage relies on it for every
        /// non-geocentric system.
        /// </summary>
        abstract public XmlElement ToXml(XmlDocument doc);

        /// <summary>
        /// Factory systems by code, as the engine that made them last filed them in its catalog.
        /// </summary>
        private static readonly System.Collections.Generic.Dictionary<int, ICoordinateReferenceSystem> s_FactorySystems = new System.Collections.Generic.Dictionary<int, ICoordinateReferenceSystem>();

        /// <summary>
        /// Files a system under its factory code, replacing any system already filed there, so the
        /// last caller wins.
        /// </summary>
        internal static void AddFactoryCoordSys(int factoryCode, ICoordinateReferenceSystem crs)
        {
            lock (s_FactorySystems)
            {
                s_FactorySystems[factoryCode] = crs;
            }
        }

        /// <summary>
        /// The factory system of a code, or null when no engine has made one.
        /// </summary>
        internal static ICoordinateReferenceSystem GetFactoryCoordSys(int factoryCode)
        {
            lock (s_FactorySystems)
            {
                ICoordinateReferenceSystem crs;
                return s_FactorySystems.TryGetValue(factoryCode, out crs) ? crs : null;
            }
        }

        /// <summary>
        /// These three return the code lists that the PE library's PeFactoryCodelist reports for
        /// projected, geographic and vertical systems.
        /// </summary>
        internal static Int32[] GetProjectedFactoryCodes()
        {
            return PeFactoryCodelist.projcs(null);
        }

        internal static Int32[] GetGeographicFactoryCodes()
        {
            return PeFactoryCodelist.geogcs(null);
        }

        internal static Int32[] GetVerticalFactoryCodes()
        {
            return PeFactoryCodelist.vertcs(null);
        }
    }
}
