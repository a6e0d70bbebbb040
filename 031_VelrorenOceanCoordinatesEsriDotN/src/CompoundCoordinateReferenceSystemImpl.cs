/*
 * Pairs a horizontal and a vertical coordinate reference system into one compound system and
 * answers most queries by delegating to one of the two parts. Point conversion, projection, the
 * spherical flag, the surface unit and the reference system come from the horizontal part; the
 * vertical flag and the vertical unit come from the vertical part. Instances come from the two
 * Create factories, because the constructor is private. The XML factory parses each part through
 * the engine and then hands them to the engine's compound-creation call. ToXml writes the same
 * element and attribute names the XML factory reads, so a system round-trips.
 */
using System;
using System.Xml;
using Velroren.Ocean.Geometry;
using Velroren.Ocean.Units;
using Velroren.Ocean.Basics;

namespace Velroren.Ocean.Coordinates.EsriDotNetEngine
{
    /// <summary>Implements the ICompoundCoordinateSystem using the ESRI-based
    /// EsriDotNetEngine backend.
    /// </summary>
    internal class CompoundCoordinateReferenceSystemImpl : CoordinateReferenceSystemImpl, ICompoundCoordinateReferenceSystem
    {
        /// <summary>
        /// Both parts are set only by the constructor and are never reassigned; the horizontal part
        /// drives unit, projection and point conversion, the vertical part only the vertical unit and
        /// whether the system is vertical.
        /// </summary>
        private CoordinateReferenceSystemImpl m_HorizontalCRS;
        private CoordinateReferenceSystemImpl m_VerticalCRS;
        /// <summary>
        /// May be null or empty; the Name getter then builds a name from the two parts and caches
        /// it here.
        /// </summary>
        private string m_Name;
        /// <summary>
        /// A null value is turned into an empty string the first time Description is read.
        /// </summary>
        private string m_Description;
        private AuthorityCode m_AuthorityCode;

        /// <summary>
        /// Private, so every instance goes through Create, which rejects null parts before this
        /// runs and afterwards reads the Status exposed by the base class.
        /// </summary>
        private CompoundCoordinateReferenceSystemImpl(string name, string description,
            AuthorityCode authorityCode,
            CoordinateReferenceSystemImpl horizontalCRS, CoordinateReferenceSystemImpl verticalCRS,
            EngineImpl engine) : base(engine)
        {
            m_Name = name;
            m_Description = description;
            m_AuthorityCode = authorityCode;
            m_HorizontalCRS = horizontalCRS;
            m_VerticalCRS = verticalCRS;
        }

        /// <summary>
        /// Returns NullReferenceArgument, with ebcrs null, when either part is null. Otherwise the
        /// new instance's Status decides the result, and ebcrs is handed out only when that status
        /// is ok. The context string stays empty here.
        /// </summary>
        internal static ReturnStatus Create(string name, string description,
            AuthorityCode authorityCode,
            CoordinateReferenceSystemImpl horizontalCRS, CoordinateReferenceSystemImpl verticalCRS,
            EngineImpl engine,
            out CompoundCoordinateReferenceSystemImpl ebcrs)
        {
            ReturnStatus status = null;
            ebcrs = null;
            String context = String.Empty;

            if (horizontalCRS != null && verticalCRS != null)
            {
                CompoundCoordinateReferenceSystemImpl tmpEbcrs =
                    new CompoundCoordinateReferenceSystemImpl(name, description, authorityCode, horizontalCRS, verticalCRS, engine);

                status = new ReturnStatus(tmpEbcrs.Status, context);
                if (status.IsOk())
                {
                    ebcrs = tmpEbcrs;
                }
            }
            // A null status here means the null-part check failed and no object was built.
            if (status == null)
                status = new ReturnStatus(ReturnStatusCode.NullReferenceArgument, context);
            // Clears the out value again, so a caller never gets an instance together with an
            // error status.
            if (status.IsError())
                ebcrs = null;

            return status;
        }
        /// <summary>
        /// The hash comes from the base alone, and Equals also requires base.Equals. Objects equal
        /// here are therefore equal there too, which keeps hashing consistent with the base pair.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Only the horizontal part converts coordinates, and the z array goes to it as well.
        /// Without a horizontal part the result is 0.
        /// </summary>
        internal override int ConvertXyzToLle(double[] xy, double[] z, int n)
        {
            if (m_HorizontalCRS != null)
            {
                return m_HorizontalCRS.ConvertXyzToLle(xy, z, n);
            }
            return 0;
        }
        /// <summary>
        /// Inverse of ConvertXyzToLle, with the same delegation and the same 0 result when the
        /// horizontal part is missing.
        /// </summary>
        internal override int ConvertLleToXyz(double[] xy, double[] z, int n)
        {
            if (m_HorizontalCRS != null)
            {
                return m_HorizontalCRS.ConvertLleToXyz(xy, z, n);
            }
            return 0;
        }


        #region Internal methods
        internal override bool IsSpherical 
        {
            get 
            { 
                return (m_HorizontalCRS != null) && m_HorizontalCRS.IsSpherical;
            }
        }
        public override string WellKnownText
        {
            get
            {
                // Builds COMPD_CS["name",<horizontal WKT>,<vertical WKT>,<authority WKT>]. Each
                // present part is followed by a comma, so the authority element ends the list.
                // Name is used here, so an empty stored name yields the generated one.
                String wkt = "COMPD_CS[\"" + Name + "\",";
                if (m_HorizontalCRS != null)
                {
                    wkt = wkt + m_HorizontalCRS.WellKnownText + ",";
                }

                if (m_VerticalCRS != null)
                {
                    wkt = wkt + m_VerticalCRS.WellKnownText + ",";
                }
                
                // assuming authority code always defined
                wkt = wkt + this.AuthorityCode.WellKnownText + "]";
                return wkt;
            }
        }

        #endregion

        #region ICoordinateReferenceSystem implementation

        internal override bool IsProjected
        {
            get
            {
                return (m_HorizontalCRS != null) && m_HorizontalCRS.IsProjected;
            }
        }
        
        /// <summary>
        /// A compound system counts as vertical exactly when its vertical part does; the horizontal
        /// part plays no role here.
        /// </summary>
        internal override bool IsVertical
        {
            get
            {
                return (m_VerticalCRS != null) && m_VerticalCRS.IsVertical;
            }
        } 

        public override IUnit NativeSurfaceUnit
        {
            get
            {
                if (m_HorizontalCRS != null)
                {
                    return m_HorizontalCRS.NativeSurfaceUnit;
                }
                return null;
            }
        }

        public override IUnit NativeVerticalUnit
        {
            get
            {
                if (m_VerticalCRS != null)
                {
                    return m_VerticalCRS.NativeVerticalUnit;
                }
                return null;
            }
        }

        public override ICoordinateReferenceSystem ReferenceCoordSys
        {
            get
            {
                if (m_HorizontalCRS != null)
                {
                    return m_HorizontalCRS.ReferenceCoordSys;
                }
                return null;
            }
        }

        /// <summary>
        /// Starts from CoordinateReferenceSystemTypes.Compound and appends each present part's own
        /// type string after a space, horizontal first. Missing parts are left out.
        /// </summary>
        public override string CoordinateReferenceSystemType
        {
            get 
            {
                String type = CoordinateReferenceSystemTypes.Compound;
                if (m_HorizontalCRS != null)
                {
                    type = type + " " + m_HorizontalCRS.CoordinateReferenceSystemType;
                }

                if (m_VerticalCRS != null)
                {
                    type = type + " " + m_VerticalCRS.CoordinateReferenceSystemType;
                }

                return type;
            }
        }
                 
        /// <summary>
        /// Writes the name as an attribute, then optional Description and AuthorityCode children,
        /// then each part wrapped in a HorizontalCoordinateReferenceSystem or
        /// VerticalCoordinateReferenceSystem element. These are the names the XML Create looks for.
        /// </summary>
        public override XmlElement ToXml(XmlDocument doc)
        {
            XmlElement element = doc.CreateElement("ICompoundCoordinateReferenceSystem");
            XmlAttribute attribute = doc.CreateAttribute("name");
            attribute.Value = Name;
            element.Attributes.Append(attribute);
            
            if ( ! String.IsNullOrEmpty(Description))
            {
                XmlElement child = doc.CreateElement("Description");
                XmlText text = doc.CreateTextNode(Description);
                child.AppendChild(text);
                element.AppendChild(child);
            }

            {
                AuthorityCode code = this.AuthorityCode;

                // An undefined code is omitted; the reader then keeps its default of
                // AuthorityCode.Undefined.
                if (code.IsDefined)
                {
                    XmlElement child = doc.CreateElement("AuthorityCode");
                    XmlText text = doc.CreateTextNode(code.GetTextualRepresentation());
                    child.AppendChild(text);
                    element.AppendChild(child);
                }
            }

            if (m_HorizontalCRS != null)
            {
                XmlElement child = doc.CreateElement("HorizontalCoordinateReferenceSystem");
                XmlElement grandchild = m_HorizontalCRS.ToXml(doc);
                child.AppendChild(grandchild);
                element.AppendChild(child);
            }

            if (m_VerticalCRS != null)
            {
                XmlElement child = doc.CreateElement("VerticalCoordinateReferenceSystem");
                XmlElement grandchild = m_VerticalCRS.ToXml(doc);
                child.AppendChild(grandchild);
                element.AppendChild(child);
            }
            return element;
        }

        /// <summary>
        /// Returns InvalidIncomingXmlFormat when element is null or not named
        /// ICompoundCoordinateReferenceSystem, with the element's inner text as the status context.
        /// A failure parsing either part is returned at once. Otherwise the result is the status of
        /// the engine's compound-creation call.
        /// </summary>
        public static ReturnStatus Create(XmlElement element, EngineImpl engine,
            out CompoundCoordinateReferenceSystemImpl compoundCrsImpl)
        {
            ReturnStatus status = null;
            compoundCrsImpl = null;
            String context = String.Empty;

            if (element != null)
            {
                context = element.InnerText;
                if (element.Name == "ICompoundCoordinateReferenceSystem")
                {
                    String name = null;
                    String description = null;
                    AuthorityCode authorityCode = AuthorityCode.Undefined;

                    // A missing name or description stays null; the Name and Description getters
                    // later substitute a generated name and an empty string.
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
                        // The result of TryParse is not checked, so whatever it leaves in
                        // authorityCode is used and the load continues.
                        AuthorityCode.TryParse(element["AuthorityCode"].InnerText, out authorityCode);
                    }
                    CoordinateReferenceSystemImpl horizontalCrs = null;
                    CoordinateReferenceSystemImpl verticalCrs = null;

                    if (element["HorizontalCoordinateReferenceSystem"] != null)
                    {
                        // Only the first child node of the wrapper is read, and it must be an
                        // element; this is the layout ToXml writes.
                        XmlElement child = element["HorizontalCoordinateReferenceSystem"].FirstChild as XmlElement;
                        ICoordinateReferenceSystem tmpCrs;
                        status = engine.FromXml(child, out tmpCrs);
                        if (status.IsError())
                        {
                            return status;
                        }
                        // A part of another implementation type becomes null here and is passed to
                        // the engine as null.
                        horizontalCrs = tmpCrs as CoordinateReferenceSystemImpl;
                    }

                    if (element["VerticalCoordinateReferenceSystem"] != null)
                    {
                        XmlElement child = element["VerticalCoordinateReferenceSystem"].FirstChild as XmlElement;
                        ICoordinateReferenceSystem tmpCrs;
                        status = engine.FromXml(child, out tmpCrs);
                        if (status.IsError())
                        {
                            return status;
                        }
                        verticalCrs = tmpCrs as CoordinateReferenceSystemImpl;
                    }
                    ICompoundCoordinateReferenceSystem crs;
                    status = engine.CreateCompoundCoordinateReferenceSystem(name, description, authorityCode,
                        horizontalCrs, verticalCrs, out crs);
                    // The cast yields null if the engine returns another implementation. An error
                    // status also clears the out value below.
                    compoundCrsImpl = crs as CompoundCoordinateReferenceSystemImpl;
                }
            }
            if (status == null)
                status = new ReturnStatus(ReturnStatusCode.InvalidIncomingXmlFormat, context);
            if (status.IsError())
                compoundCrsImpl = null;

            return status;
        }

        #endregion

        #region ICompoundCoordinateReferenceSystem implementation

        public ICoordinateReferenceSystem HorizontalCoordinateReferenceSystem
        {
            get
            {
                return m_HorizontalCRS;
            }
        }

        public override string ToString()
        {
            return Name;
        }

        public override string Name 
        {
            get
            {
                // The generated name joins the two part names with a space and uses <crs> for an
                // unnamed part. For example, parts named H and "" give "H <crs>". Both parts are
                // dereferenced, and Create guarantees they are non-null.
                if (String.IsNullOrEmpty(m_Name))
                {
					m_Name =
						(String.IsNullOrEmpty(m_HorizontalCRS.Name) ? "<crs>" : m_HorizontalCRS.Name) +
						" " +
						(String.IsNullOrEmpty(m_VerticalCRS.Name) ? "<crs>" : m_VerticalCRS.Name);
                }

                return m_Name;
            }
        }

        public override string Description
        {
            get
            {
                // Normalising null to empty lets ToXml and other callers test the text with
                // IsNullOrEmpty or use it directly.
                if (m_Description == null)
                {
                    m_Description = String.Empty;
                }
                return m_Description;
            }
        }

        public override AuthorityCode AuthorityCode
        {
            get
            {
                return m_AuthorityCode;
            }
        }

        #endregion

        #region Method overrides for equality properties

        /// <summary>
        /// Applies three gates in order: base equality, then behavioral equality of the parts, then
        /// strict Equals of each part. For the strict check, each part must be null on both sides
        /// or non-null on both sides.
        /// </summary>
        public override bool Equals(Object obj)
        {
            if (obj == null)
            {
                return false;
            }

            if ( ! base.Equals(obj))
            {
                return false;
            }

            if ( ! EqualsInBehavior(obj as ICoordinateReferenceSystem))
            {
                return false;
            }
        
            // We know the run-time type of this object is
            // CompoundCoordinateReferenceSystemImpl, because the base class
            // comparison returned true.
            ICompoundCoordinateReferenceSystem other = obj as ICompoundCoordinateReferenceSystem;
            if (other == null)
            {
                return false;
            }

            if ((this.HorizontalCoordinateReferenceSystem == null) != (other.HorizontalCoordinateReferenceSystem == null))
            {
                return false;
            }

            if (this.HorizontalCoordinateReferenceSystem != null && 
                ! this.HorizontalCoordinateReferenceSystem.Equals(other.HorizontalCoordinateReferenceSystem))
            {
                return false;
            }
            if ((this.VerticalCoordinateReferenceSystem == null) != (other.VerticalCoordinateReferenceSystem == null))
            {
                return false;
            }
            if (this.VerticalCoordinateReferenceSystem != null &&
                ! this.VerticalCoordinateReferenceSystem.Equals(other.VerticalCoordinateReferenceSystem))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// A behavioral match only needs the parts to behave alike, not to be equal, and any other
        /// implementation type gives false. A missing part on this side matches only a missing part
        /// on the other side. A present part delegates to its own EqualsInBehavior, which receives
        /// the other side's part even when that part is null.
        /// </summary>
        public override bool EqualsInBehavior(ICoordinateReferenceSystem other)
        {
            if (other == null)
            {
                return false;
            }

            // We know the run-time type of this object is
            // CompoundCoordinateReferenceSystemImpl
            if (other as CompoundCoordinateReferenceSystemImpl != null)
            {
                if (this.HorizontalCoordinateReferenceSystem != null &&
                    !this.HorizontalCoordinateReferenceSystem.EqualsInBehavior(
                        ((CompoundCoordinateReferenceSystemImpl)other).HorizontalCoordinateReferenceSystem))
                {
                    return false;
                }
                if (this.HorizontalCoordinateReferenceSystem == null &&
                        ((CompoundCoordinateReferenceSystemImpl)other).HorizontalCoordinateReferenceSystem != null)
                {
                    return false;
                }

                if (this.VerticalCoordinateReferenceSystem != null &&
                    !this.VerticalCoordinateReferenceSystem.EqualsInBehavior(
                        (((CompoundCoordinateReferenceSystemImpl)other).VerticalCoordinateReferenceSystem))
                    )
                {
                    return false;
                }
                if (this.VerticalCoordinateReferenceSystem == null &&
                        ((CompoundCoordinateReferenceSystemImpl)other).VerticalCoordinateReferenceSystem != null)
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

        #endregion

        public ICoordinateReferenceSystem VerticalCoordinateReferenceSystem
        {
            get 
            {
                return m_VerticalCRS;
            }
        }
    }
}
