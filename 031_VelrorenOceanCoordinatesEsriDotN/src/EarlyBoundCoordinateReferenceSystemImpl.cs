/*
 * Models a bound coordinate reference system: a late-bound system paired with a cartographic
 * transform, plus its own name, description and authority code. Most classification, unit and
 * conversion queries forward to the late-bound part, while Name, Well Known Text and XML combine
 * both parts. Instances come from the first Create. The XML Create reads the element layout that
 * ToXml writes, rebuilds each part through the engine and then has the engine assemble the whole.
 * Equality layers the base class's name, description and authority check under behavior and
 * component comparisons.
 */
using System;
using System.Linq;
using Velroren.Ocean.Units;
using Velroren.Ocean.Core;
using Velroren.Ocean.Geometry;
using Velroren.Ocean.Basics;
using Velroren.Ocean.Coordinates;
using System.Xml;

namespace Velroren.Ocean.Coordinates.EsriDotNetEngine
{
    class EarlyBoundCoordinateReferenceSystemImpl:
        CoordinateReferenceSystemImpl,
        IEarlyBoundCoordinateReferenceSystem
    {
        #region CONSTRUCTOR
        /// <summary>
        /// Private, so the only caller is the first Create below, which passes non-null lbCrs and
        /// transform; neither field is assigned anywhere else.
        /// </summary>
        private EarlyBoundCoordinateReferenceSystemImpl(String name, 
            String description, 
            AuthorityCode authorityCode,
            LateBoundCoordinateReferenceSystemImpl lbCrs,
            CartographicTransformImpl transform,
            EngineImpl engine)
            : base(engine)
        {
            m_Name = name;
            m_Description = description;
            m_AuthorityCode = authorityCode;
            m_LateBoundCRS = lbCrs;
            m_Transform = transform;
        }
        #endregion

        #region METHODS CREATE
        public static ReturnStatus Create(
            String name,
            String description,
            AuthorityCode authorityCode,
            LateBoundCoordinateReferenceSystemImpl lbCrs,
            CartographicTransformImpl transform,
            EngineImpl engine,
            out EarlyBoundCoordinateReferenceSystemImpl ebcrs)
        {
            ReturnStatus ret = null;
            ebcrs = null;
            String errorFullMessage = String.Empty;
            
            // Both parts are required; if either is null, ret stays null and becomes
            // MissingParameter below.
            if (lbCrs != null && transform != null)
            {
                EarlyBoundCoordinateReferenceSystemImpl ebimpl =
                    new EarlyBoundCoordinateReferenceSystemImpl(name, description,
                    authorityCode, lbCrs, transform, engine);

                // Success is judged from the new object's Status, which the base constructor sets
                // to 0; the object is handed out only when that counts as OK.
                ret = new ReturnStatus(ebimpl.Status, errorFullMessage);
                if (ret.IsOk())
                {
                    ebcrs = ebimpl;
                }
            }

            if (ret == null)
            {
                ret = new ReturnStatus(ReturnStatusCode.MissingParameter, errorFullMessage);
            }
            
            // Any error leaves the out value null, so callers never receive a half-built system.
            if (ret.IsError())
            {
                ebcrs = null;
            }
            
            return ret;
        }

        public static ReturnStatus Create(XmlElement element, EngineImpl engine, out EarlyBoundCoordinateReferenceSystemImpl ebcrsimpl)
        {
            ReturnStatus ret = null;
            ebcrsimpl = null;
            String errorFullMessage = String.Empty;

            if (element != null)
            {
                // The element's whole text becomes the error message, so a failure report shows
                // what was read.
                errorFullMessage = element.InnerText;
                // Only this element name is accepted, matching ToXml; any other name leaves ret
                // null and yields InvalidParameterValue.
                if (element.Name == "IEarlyBoundCoordinateReferenceSystem")
                {
                    String name = null;
                    String description = null;
                    AuthorityCode authorityCode = AuthorityCode.Undefined;
                    if (element.Attributes["name"] != null)
                    {
                        name = element.Attributes["name"].Value;
                    }
                    if (element["Description"] != null)
                    {
                        description = element["Description"].InnerText;
                    }
                    if (element["AuthorityCode"] != null)
                    {
                        // A missing AuthorityCode child keeps Undefined; a present one goes
                        // through AuthorityCode.TryParse, whose boolean result is not consulted.
                        AuthorityCode.TryParse(element["AuthorityCode"].InnerText, out authorityCode);
                    }
                    LateBoundCoordinateReferenceSystemImpl lbcrsimpl = null;
                    CartographicTransformImpl transform = null;

                    // Each part is rebuilt through the engine; the first error is returned at
                    // once, with the out value still null from the start.
                    if (element["ISimpleTransform"] != null)
                    {
                        XmlElement xmltransform = element["ISimpleTransform"];
                        ISimpleTransform simpletransform;
                        ret = engine.CreateSimpleTransform(xmltransform, out simpletransform);
                        if (ret.IsError())
                        {
                            return ret;
                        }
                        transform = simpletransform as CartographicTransformImpl;
                    }

                    // Read after the simple transform, so if both elements are present the
                    // compound one replaces it.
                    if (element["ICompoundTransform"] != null)
                    {
                        XmlElement xmltransform = element["ICompoundTransform"];
                        ICompoundTransform compoundtransform;
                        ret = engine.CreateCompoundTransform(xmltransform, out compoundtransform);
                        if (ret.IsError())
                        {
                            return ret;
                        }
                        transform = compoundtransform as CartographicTransformImpl;
                    }
                    
                    if (element["ILateBoundCoordinateReferenceSystem"] != null)
                    {
                        XmlElement xmlbcrs = element["ILateBoundCoordinateReferenceSystem"];
                        ILateBoundCoordinateReferenceSystem lbcrs;
                        ret = engine.CreateLateBoundCoordinateReferenceSystem(xmlbcrs, out lbcrs);
                        if (ret.IsError())
                        {
                            return ret;
                        }

                        // An as cast yields null if the engine returns some other implementation
                        // of the interface.
                        lbcrsimpl = lbcrs as LateBoundCoordinateReferenceSystemImpl;
                    }

                    // The engine assembles the whole from the rebuilt parts, and its status is
                    // what this method returns.
                    IEarlyBoundCoordinateReferenceSystem ebcrs;
                    ret = engine.CreateEarlyBoundCoordinateReferenceSystem(name, description,
                        authorityCode, lbcrsimpl, transform, out ebcrs);
                    ebcrsimpl = ebcrs as EarlyBoundCoordinateReferenceSystemImpl;
                }
            }

            if (ret == null)
            {
                ret = new ReturnStatus(ReturnStatusCode.InvalidParameterValue, errorFullMessage);
            }

            if (ret.IsError())
            {
                ebcrsimpl = null;
            }

            return ret;
        }
        #endregion

        #region MEMBERS

        /// <summary>
        /// Both hold the parts given to the constructor for the object's whole life; most queries
        /// below forward to m_LateBoundCRS.
        /// </summary>
        LateBoundCoordinateReferenceSystemImpl m_LateBoundCRS;
        CartographicTransformImpl m_Transform;

        String m_Name;
        String m_Description;
        AuthorityCode m_AuthorityCode;
        #endregion

        #region ICoordinateReferenceSystem Members

        public override AuthorityCode AuthorityCode
        {
            get
            {
                return m_AuthorityCode;
            }
            set
            {
                m_AuthorityCode = value;
            }
        }

        /// <summary>
        /// Built on first read when no name was given: the late-bound name, a space, then the
        /// transform name, with "&lt;crs&gt;" for either empty name. A late-bound system named WGS
        /// 84 and an unnamed transform give "WGS 84 &lt;crs&gt;". The result is cached, so later
        /// renames of the parts are not seen; setting null or empty makes the next read rebuild it.
        /// </summary>
        public override String Name
        {
            get
            {
                if (String.IsNullOrEmpty(m_Name))
                {
                    m_Name = (String.IsNullOrEmpty(m_LateBoundCRS.Name) ? "<crs>" : m_LateBoundCRS.Name)
                        + " "
                        + (String.IsNullOrEmpty(m_Transform.Name) ? "<crs>" : m_Transform.Name);
                }
                return m_Name;
            }
            set
            {
                m_Name = value;
            }
        }

        /// <summary>
        /// Classification follows the late-bound part; with no part the answer is false.
        /// </summary>
        internal override Boolean IsProjected
        {
            get 
            {
                return m_LateBoundCRS != null && m_LateBoundCRS.IsProjected;
            }
        }

        internal override Boolean IsSpherical
        {
            get 
            {
                return m_LateBoundCRS != null && m_LateBoundCRS.IsSpherical;
            }
        }

        internal override Boolean IsVertical
        {
            get
            {
                return m_LateBoundCRS != null && m_LateBoundCRS.IsVertical;
            }
        }

        /// <summary>
        /// Conversions delegate to the late-bound part; with no part they return 0 and, unlike the
        /// base class, leave Status unchanged.
        /// </summary>
        internal override int ConvertLleToXyz(double[] xy, double[] z, int n)
        {
            if (m_LateBoundCRS != null)
            {
                return m_LateBoundCRS.ConvertLleToXyz(xy, z, n);
            }
            return 0;
        }

        internal override int ConvertXyzToLle(double[] xy, double[] z, int n)
        {
            if (m_LateBoundCRS != null)
            {
                return m_LateBoundCRS.ConvertXyzToLle(xy, z, n);
            }
            return 0;
        }

        public override IUnit NativeSurfaceUnit
        {
            get
            {
                if (m_LateBoundCRS != null)
                {
                    return m_LateBoundCRS.NativeSurfaceUnit;
                }
                return null;
            }
        }

        public override IUnit NativeVerticalUnit
        {
            get
            {
                if (m_LateBoundCRS != null)
                {
                    return m_LateBoundCRS.NativeVerticalUnit;
                }
                return null;
            }
        }

        public override ICoordinateReferenceSystem ReferenceCoordSys
        {
            get
            {
                if (m_LateBoundCRS != null)
                {
                    return m_LateBoundCRS.ReferenceCoordSys;
                }
                return null;
            }
        }

        public override string ToStringForStorage(bool verboseWKT)
        {
            return base.ToStringForStorage(verboseWKT);
        }

        #endregion

        #region ICoordinateReferenceSystem Members


        public override String CoordinateReferenceSystemType
        {
            get 
            {
                if (m_LateBoundCRS != null)
                {
                    return m_LateBoundCRS.CoordinateReferenceSystemType;
                }
                return String.Empty;
            }
        }

        /// <summary>
        /// A null description is stored as empty on first read, so Equals and ToXml see empty
        /// rather than null.
        /// </summary>
        public override String Description
        {
            get
            {
                if (m_Description == null)
                {
                    m_Description = String.Empty;
                }
                return m_Description;
            }
            set
            {
                m_Description = value;
            }
        }
        #endregion

        /// <summary>
        /// Kept on the base hash by name: objects equal here first pass base.Equals, which requires
        /// equal names, so they hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Checks run from cheap to deep: base identity fields, then behavior, then each part must
        /// be present in both or absent in both and, when present, equal by its own Equals.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            if (!base.Equals(obj))
            {
                return false;
            }
            if (!EqualsInBehavior(obj as ICoordinateReferenceSystem))
            {
                return false;
            }
            IEarlyBoundCoordinateReferenceSystem that = obj as IEarlyBoundCoordinateReferenceSystem;
            if (that == null)
            {
                return false;
            }
            if ((this.LateBoundCoordinateReferenceSystem == null) != (that.LateBoundCoordinateReferenceSystem == null))
            {
                return false;
            }
            if (this.LateBoundCoordinateReferenceSystem != null && !this.LateBoundCoordinateReferenceSystem.Equals(that.LateBoundCoordinateReferenceSystem))
            {
                return false;
            }
            if ((this.CartographicTransform == null) != (that.CartographicTransform == null))
            {
                return false;
            }
            if (this.CartographicTransform != null && !this.CartographicTransform.Equals(that.CartographicTransform))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Only another EarlyBoundCoordinateReferenceSystemImpl can match. When this object has a
        /// part, it must behave like the other's; when it lacks one, the other must lack it too.
        /// </summary>
        public override bool EqualsInBehavior(ICoordinateReferenceSystem other)
        {
            if (other == null)
            {
                return false;
            }
            EarlyBoundCoordinateReferenceSystemImpl that = other as EarlyBoundCoordinateReferenceSystemImpl;
            if (that != null)
            {
                if (this.LateBoundCoordinateReferenceSystem != null && !this.LateBoundCoordinateReferenceSystem.EqualsInBehavior(that.LateBoundCoordinateReferenceSystem))
                {
                    return false;
                }
                if (this.LateBoundCoordinateReferenceSystem == null && that.LateBoundCoordinateReferenceSystem != null)
                {
                    return false;
                }

                if (this.CartographicTransform != null && !this.CartographicTransform.EqualsInBehavior(that.CartographicTransform))
                {
                    return false;
                }
                if (this.CartographicTransform == null && that.CartographicTransform != null)
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
            return true;
        }

        public override string ToString()
        {
            return Name;
        }

        public override String WellKnownText
        {
            get
            {
                // Assembled as BOUND_CS["name",<late-bound WKT>,<transform WKT>,<authority WKT>],
                // dropping a missing part together with its comma; with no transform it becomes
                // BOUND_CS["name",<late-bound WKT>,<authority WKT>].
                String wkt = "BOUND_CS[\"" + Name + "\",";
                if (m_LateBoundCRS != null)
                {
                    wkt += m_LateBoundCRS.WellKnownText + ",";
                }
                if (m_Transform != null)
                {
                    wkt += m_Transform.WellKnownText + ",";
                }
                wkt += AuthorityCode.WellKnownText + "]";           
                return wkt;
            }
        }

        public ILateBoundCoordinateReferenceSystem LateBoundCoordinateReferenceSystem
        {
            get { return m_LateBoundCRS; }
        }

        public ICartographicTransform CartographicTransform
        {
            get { return m_Transform; }
        }

        /// <summary>
        /// Writes the layout the XML Create reads: the name attribute always, Description only when
        /// non-empty, AuthorityCode only when defined, then the late-bound and transform elements.
        /// The XML Create recognises only transform elements named ISimpleTransform or
        /// ICompoundTransform, so the transform's ToXml must emit one of those for the system to
        /// read back.
        /// </summary>
        public override XmlElement ToXml(XmlDocument doc)
        {
            XmlElement element = doc.CreateElement("IEarlyBoundCoordinateReferenceSystem");
            XmlAttribute xmlattribute;

            xmlattribute = doc.CreateAttribute("name");
            // Name is read through the property, so an unnamed system stores its derived name.
            xmlattribute.Value = Name;
            element.Attributes.Append(xmlattribute);

            if (!String.IsNullOrEmpty(Description))
            {
                XmlElement xmldesc = doc.CreateElement("Description");
                XmlText xmldesctext = doc.CreateTextNode(Description);
                xmldesc.AppendChild(xmldesctext);
                element.AppendChild(xmldesc);
            }

            AuthorityCode authorityCode = AuthorityCode;
            if (authorityCode.IsDefined)
            {
                XmlElement xmlauthcode = doc.CreateElement("AuthorityCode");
                XmlText xmlauthcodetext = doc.CreateTextNode(authorityCode.GetTextualRepresentation());
                xmlauthcode.AppendChild(xmlauthcodetext);
                element.AppendChild(xmlauthcode);
            }

            if (m_LateBoundCRS != null)
            {
                XmlElement xmllbcrs = m_LateBoundCRS.ToXml(doc);
                element.AppendChild(xmllbcrs);
            }

            if (m_Transform != null)
            {
                XmlElement xmltransform = m_Transform.ToXml(doc);
                element.AppendChild(xmltransform);
            }

            return element;
        }
    }
}
