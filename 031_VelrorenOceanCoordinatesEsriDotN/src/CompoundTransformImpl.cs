/*
 * Chains or groups several cartographic transforms under one conflation policy. At construction it
 * works out the overall From and To systems, a reverse flag for each member and, for the
 * largest-area policy, each member's area. SetupFrom does this work and its result becomes the
 * object's status, so callers must check Status after either Create. The XML Create parses the
 * policy and the members and builds through the same constructor, and ToXml writes the same
 * element names back. Equality, WKT, naming and the engine transformation objects are derived from
 * the member list; a one-member compound stands in for its lone member in several of these.
 */
using System;
using System.Collections.Generic;
using Velroren.Ocean.Geometry;
using System.Xml;

namespace Velroren.Ocean.Coordinates.EsriDotNetEngine
{
    /// <summary>Implementation of multi-step transformation based on the ESRI geodetic
    /// transformation.</summary>
    internal class CompoundTransformImpl : CartographicTransformImpl, ICompoundTransform
    {
        /// <summary>
        /// Member transforms in the order given. The list is kept by reference, and SetupFrom reads
        /// it once in the constructor.
        /// </summary>
        private IList<ICartographicTransform> m_CartographicTransforms;
        /// <summary>
        /// One flag per member, filled by SetupFrom; true marks a member that runs from its To end
        /// to its From end within this compound.
        /// </summary>
        private bool[] m_UsesReverseTransform;
        /// <summary>
        /// Filled only under CascadeUseLargestArea; other policies leave every entry null.
        /// </summary>
        private IArea[] m_TransformAreas;
        private ConflationPolicy m_Policy;

        /// <summary>
        /// True when crs behaves like either end of transform. A null on either side gives false,
        /// which the callers treat as a broken link.
        /// </summary>
        private static bool IsAnyOf(ICoordinateReferenceSystem crs, ICartographicTransform transform)
        {
            if (crs == null)
                return false;

            if (transform == null)
                return false;

            if (crs.EqualsInBehavior(transform.From))
                return true;

            if (crs.EqualsInBehavior(transform.To))
                return true;

            return false;
        }

        /// <summary>
        /// Performs no validation of its own: the constructor runs SetupFrom, and its verdict is
        /// available only through Status on the returned object.
        /// </summary>
        internal static CompoundTransformImpl Create(string name, String description, AuthorityCode authorityCode, ConflationPolicy policy,
                                                 IList<ICartographicTransform> cartographicTransforms,
                                                 ICoordinateService service, EngineImpl engine)
        {
            return new CompoundTransformImpl(name, description, authorityCode, policy, cartographicTransforms, service, engine);
        }
        /// <summary>
        /// Reads an ICompoundTransform element. A missing name or description stays empty, and a
        /// missing Policy means ConcatenateLeftToRight. A null or wrongly named element gives
        /// InvalidArgument with the inner text as context. A member that fails to parse returns its
        /// status immediately.
        /// </summary>
        internal static ReturnStatus Create(XmlElement element,
            ICoordinateService service, EngineImpl engine,
            out CompoundTransformImpl compoundTransform)
        {
            ReturnStatus status = null;
            compoundTransform = null;
            String context = String.Empty; 

            if (element != null)
            {
                context = element.InnerText;
                if (element.Name == "ICompoundTransform")
                {
                    AuthorityCode authorityCode = AuthorityCode.Undefined;
                    String name = String.Empty;
                    String description = String.Empty;
                    ConflationPolicy policy = ConflationPolicy.ConcatenateLeftToRight;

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
                        AuthorityCode.TryParse(element["AuthorityCode"].InnerText, out authorityCode);
                    }

                    if (element["Policy"] != null)
                    {
                        String textPolicy = element["Policy"].InnerText;
                        try
                        {
                            // Enum.Parse throws ArgumentException for text it cannot parse into a
                            // member, and the catch turns this into InvalidArgument carrying the
                            // exception message.
                            policy = (ConflationPolicy)Enum.Parse(policy.GetType(), textPolicy);
                        }
                        catch (ArgumentException problem)
                        {
                            status = new ReturnStatus(ReturnStatusCode.InvalidArgument, problem.Message);
                            return status;
                        }
                    }

                    List<ICartographicTransform> transforms = new List<ICartographicTransform>();

                    if (element["CartographicTransforms"] != null)
                    {
                        // The order of the child elements sets member order, which the
                        // left-to-right policy depends on. Non-element nodes are skipped by the
                        // cast below.
                        foreach (XmlNode I in element["CartographicTransforms"].ChildNodes)
                        {
                            XmlElement childElement = I as XmlElement;
                            if (childElement != null)
                            {
                                ICartographicTransform tmpTransform;
                                status = engine.FromXml(childElement, out tmpTransform);
                                if (status.IsError())
                                    return status;

                                transforms.Add(tmpTransform);
                            }
                        }
                    }

                    // can't create back end here yet, must first check if all is ok
                    compoundTransform = new CompoundTransformImpl(name, description,
                        authorityCode, policy, transforms, service, engine);

                    // Status of the built object carries SetupFrom's verdict, so an invalid chain
                    // still yields an error status and a null out value.
                    status = new ReturnStatus(compoundTransform.Status, context);
                }
            }

            if (status == null)
                status = new ReturnStatus(ReturnStatusCode.InvalidArgument, context);
            if (status.IsError())
                compoundTransform = null;

            return status;
        }

        private CompoundTransformImpl(string name, String description, AuthorityCode authorityCode, ConflationPolicy policy,
                                  IList<ICartographicTransform> cartographicTransforms,
                                  ICoordinateService service, EngineImpl engine)
            : base(name, description, authorityCode, String.Empty, service, engine)
        {
            m_Policy = policy;
            m_CartographicTransforms = cartographicTransforms;
            // Must come after m_Policy and m_CartographicTransforms are assigned, since SetupFrom
            // reads both.
            m_Status = SetupFrom();
        }

        /// <summary>
        /// Validates the members for the policy and sets m_From, m_To and the per-member arrays. It
        /// first fetches the reference system held as crsLL from the engine; if that lookup yields
        /// nothing, the lookup's status code is returned. Every member must be a
        /// CartographicTransformImpl with both ends set, otherwise the result is
        /// IncompatibleTransform. An empty list gives IndexOutOfRange.
        /// </summary>
        private ReturnStatusCode SetupFrom()
        {
            ReturnStatusCode status = ReturnStatusCode.Ok;
            ICoordinateReferenceSystem crsLL;
            // The engine is used through its ICoordinateService interface, and only the Id code of
            // the returned status is kept.
            status = ((ICoordinateService)Engine).GetCoordinateReferenceSystem("EPSG,4326", out crsLL).Id;
            if (crsLL == null)
                return status;
            status = ReturnStatusCode.Ok;

            List<CartographicTransformImpl> transforms = new List<CartographicTransformImpl>();

            foreach (ICartographicTransform crt in m_CartographicTransforms)
            {
                CartographicTransformImpl tr = crt as CartographicTransformImpl;
                if (tr != null && tr.From != null && tr.To != null)
                {
                    transforms.Add(tr);
                }
                else
                {
                    status = ReturnStatusCode.IncompatibleTransform;
                    return status;
                }
            }
            // The arrays are sized to the member count before any policy branch runs, so index i
            // in UsesReverseTransform and AreaOfTransform matches member i.
            m_UsesReverseTransform = new bool[transforms.Count];
            m_TransformAreas = new IArea[transforms.Count];

            if (transforms.Count < 1)
            {
                status = ReturnStatusCode.IndexOutOfRange;
            }
            else if (m_Policy == ConflationPolicy.CascadeUseMinimumNumber)
            {
                // Under CascadeUseMinimumNumber, the first member must touch crsLL at one end, and
                // its other end becomes lastCrs. Every member, the first included, must then touch
                // lastCrs and must not be a nested compound. If the first member touches crsLL at
                // neither end, lastCrs stays null and the loop returns IncompatibleTransform at
                // the first member. Reverse flags stay false in this branch.
                ICoordinateReferenceSystem lastCrs = null;
                int lastTransformIndex = transforms.Count - 1;
                m_From = transforms[0].From;
                m_To = transforms[0].To;

                if (crsLL.EqualsInBehavior(m_From))
                {
                    lastCrs = m_To;
                }
                else if (crsLL.EqualsInBehavior(m_To))
                {
                    lastCrs = m_From;
                }
                else
                {
                    status = ReturnStatusCode.IncompatibleCoordinateReferenceSystem;
                }
                // For example, a first member from crsLL to P sets lastCrs to P. A later member
                // from Q to P then passes, while one from Q to R fails.
                for (int I = 0; I <= lastTransformIndex; ++I)
                {
                    if (transforms[I] is CompoundTransformImpl)
                        return ReturnStatusCode.NestingNotSupported; // CompoundTransformImpl nested not allowed

                    if (!IsAnyOf(lastCrs, transforms[I]))
                        return ReturnStatusCode.IncompatibleTransform;
                }
            }

            else if (transforms.Count == 1)
            {
                // Special case, single transforms. Doesn't matter much what flags are
                // set to, since only single direction is used
                m_From = transforms[0].From;
                m_To = transforms[0].To;
                m_UsesReverseTransform[0] = false;
            }
            else if (m_Policy == ConflationPolicy.ConcatenateLeftToRight)
            {
                // Under ConcatenateLeftToRight, each member is checked against its neighbours.
                // forwardScore rises when the member's To touches the previous member or its From
                // touches the next one, meaning it is walked backwards. backwardScore rises when a
                // link to a neighbour is missing, and any gap fails. Example: with B→A then B→C,
                // at J=0 the From B touches the next member, so the flag is true and the chain
                // starts at A. At J=1 nothing scores, so the chain ends at C.
                for (int I = transforms.Count - 1, J = 0; J <= I; ++J)
                {
                    int forwardScore = 0;
                    int backwardScore = 0;
                    if (J > 0)
                    {
                        if (IsAnyOf(transforms[J].To, transforms[J - 1]))
                        {
                            forwardScore++;
                        }
                        else if (!IsAnyOf(transforms[J].From, transforms[J - 1]))
                        {
                            backwardScore++;
                        }
                    }
                    if (J < I)
                    {
                        // A member whose two ends both appear in the next member would fold the
                        // chain back on itself, as with A→B followed by B→A, and is rejected as
                        // CollapsingLoopTransform.
                        if (IsAnyOf(transforms[J].From, transforms[J + 1]))
                        {
                            if (IsAnyOf(transforms[J].To, transforms[J + 1]))
                            {
                                status = ReturnStatusCode.CollapsingLoopTransform;
                                break;
                            }
                            forwardScore++;
                        }
                        else if (!IsAnyOf(transforms[J].To, transforms[J + 1]))
                        {
                            backwardScore++;
                        }
                    }

                    if (backwardScore > 0)
                    {
                        status = ReturnStatusCode.IncompatibleTransform;
                        break;
                    }
                    else
                    {
                        // The compound's From is the starting end of the first member and its To
                        // is the finishing end of the last member; each is swapped when that
                        // member runs reversed.
                        m_UsesReverseTransform[J] = (forwardScore > 0);
                        if (J == 0)
                            m_From = (forwardScore > 0) ? transforms[J].To : transforms[J].From;
                        if (J == I)
                            m_To = (forwardScore > 0) ? transforms[J].From : transforms[J].To;
                    }
                }
            }
            else if (m_Policy == ConflationPolicy.CascadeUseFirstApplicable || m_Policy == ConflationPolicy.CascadeUseLargestArea)
            {
                // CascadeUseFirstApplicable and CascadeUseLargestArea treat the members as
                // alternatives for the same pair of systems. The first member fixes From and To,
                // and every later member must touch both ends, in either direction, or setup fails
                // with IncompatibleTransform.
                m_From = transforms[0].From;
                m_To = transforms[0].To;
                int lastIndex = transforms.Count - 1;
                m_UsesReverseTransform[0] = false;

                for (int I = 1; I <= lastIndex; ++I)
                {
                    if (m_From.Equals(transforms[I].From))
                    {
                        m_UsesReverseTransform[0] = false;

                    }
                    else
                    {
                        // A later member whose From is not equal to the compound's From is marked
                        // to run reversed.
                        m_UsesReverseTransform[I] = true;
                    }
                    if (!IsAnyOf(m_From, transforms[I]) || !IsAnyOf(m_To, transforms[I]))
                    {
                        status = ReturnStatusCode.IncompatibleTransform;
                        return status;
                    }
                }
# region GetArea
                // Areas are fetched from the service in member order. The first failure stops the
                // loop and its code becomes the result, which leaves the later entries null.
                if (m_Policy == ConflationPolicy.CascadeUseLargestArea)
                {
                    for (int I = 0; I <= lastIndex; ++I)
                    {
                        IArea area;
                        ReturnStatus stat = this.Service.GetArea(transforms[I], out area);
                        if (stat.IsError())
                        {
                            status = stat.Id;
                            break;
                        }
                        else
                        {
                            m_TransformAreas[I] = area;
                        }
                    }
                }
#endregion
            }
            else
            {
                // Any other policy value is refused with NotSupported.
                status = ReturnStatusCode.NotSupported;
            }
            return status;
        }
        /// <summary>
        /// Writes the attribute and child names the XML Create reads. Policy is written as its enum
        /// name, so Enum.Parse can read it back. Members that are not CartographicTransformImpl are
        /// left out, since only that type provides ToXml here.
        /// </summary>
        internal override System.Xml.XmlElement ToXml(XmlDocument doc)
        {
            XmlElement element = doc.CreateElement("ICompoundTransform");
            XmlAttribute attribute = doc.CreateAttribute("name");
            attribute.Value = Name;
            element.Attributes.Append(attribute);

            AuthorityCode authorityCode = AuthorityCode;
            if (authorityCode.IsDefined)
            {
                XmlElement child = doc.CreateElement("AuthorityCode");
                XmlText text = doc.CreateTextNode(authorityCode.GetTextualRepresentation());
                child.AppendChild(text);
                element.AppendChild(child);
            }

            if (!String.IsNullOrEmpty(Description))
            {
                XmlElement child = doc.CreateElement("Description");
                XmlText text = doc.CreateTextNode(Description);
                child.AppendChild(text);
                element.AppendChild(child);
            }
            {
                XmlElement child = doc.CreateElement("Policy");
                XmlText text = doc.CreateTextNode(Policy.ToString());
                child.AppendChild(text);
                element.AppendChild(child);
            }
            {   //  "CartographicTransforms":
                XmlElement child = doc.CreateElement("CartographicTransforms");
                element.AppendChild(child);
                foreach (ICartographicTransform trans in CartographicTransforms)
                {
                    CartographicTransformImpl tib = trans as CartographicTransformImpl;

                    if (tib != null)
                    {
                        XmlElement tmpElement = tib.ToXml(doc);
                        child.AppendChild(tmpElement);
                    }
                }

            }
            return element;
        }
        #region Internal methods
        /// <summary>
        /// The same object matches itself, and a one-member compound matches whatever behaves like
        /// its lone member. Otherwise the other side must be a compound with the same policy and
        /// member count, and members are compared pairwise in order. Under ConcatenateLeftToRight,
        /// the first mismatch triggers a second pass against the other list reversed, so [T1,T2]
        /// can match [T2,T1]; other policies fail at the first mismatch.
        /// </summary>
        public override bool EqualsInBehavior(ICartographicTransform other)
        {
            if (other == null)
            {
                return false;
            }
            if (this == other)
                return true;

            if (CartographicTransforms.Count == 1)
            {
                // Delegating to the other side lets a plain transform be compared against the lone
                // member.
                return other.EqualsInBehavior(CartographicTransforms[0]);
            }

            // We know the run-time type of this object is
            // CompoundTransformImpl,
            CompoundTransformImpl other2 = other as CompoundTransformImpl;
            if (other2 == null)
            {
                return false;
            }
            if (Policy != other2.Policy)
            {
                return false;
            }
            if ((CartographicTransforms == null) != (other2.CartographicTransforms == null))
                return false;

            if (other2.CartographicTransforms != null)
            {
                int count = CartographicTransforms.Count;
                if (other2.CartographicTransforms.Count != count)
                    return false;

                bool tryReverse = false;

                for (int I = 0; I < count; ++I)
                {
                    if (CartographicTransforms[I] == null || other2.CartographicTransforms[I] == null)
                    {
                        return false;
                    }

                    if (!CartographicTransforms[I].EqualsInBehavior(other2.CartographicTransforms[I]))
                    {
                        if (Policy == ConflationPolicy.ConcatenateLeftToRight)
                        {
                            tryReverse = true;
                            break;
                        }
                        else
                            return false;
                    }
                }

                if (tryReverse)
                {
                    for (int I = 0; I < count; ++I)
                    {
                        // can't specify TryReverse, this method doesn't understand policies
                        if (!CartographicTransforms[I].EqualsInBehavior(other2.CartographicTransforms[count - I - 1]))
                            return false;
                    }
                }
            }
            return true;
        }

        #endregion

        #region Method overrides for equality properties

        /// <summary>
        /// Stricter than EqualsInBehavior. After base equality and a behavioral match, the members
        /// must also be Equals pairwise in the same order, so a reversed list that matched only
        /// crosswise fails here.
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

            if ( ! EqualsInBehavior(obj as ICartographicTransform))
            {
                return false;
            }
            
            // We know the run-time type of this object is
            // CompoundTransformImpl, because the base class
            // comparison returned true.
            ICompoundTransform other = obj as ICompoundTransform;
            if (other == null)
            {
                return false;
            }
            if ((CartographicTransforms == null) != (other.CartographicTransforms == null))
                return false;

            if (CartographicTransforms != null)
            {
                int count = CartographicTransforms.Count;
                if (other.CartographicTransforms.Count != count)
                    return false;

                for (int I = 0; I < count; ++I)
                {
                    if (CartographicTransforms[I] == null || ! CartographicTransforms[I].Equals(other.CartographicTransforms[I]))
                    {
                        return false;
                    }
                }
            }

            return true;
        }
        #endregion


        #region Internal methods

        /// <summary>
        /// A one-member compound exposes its member's geographic engine transformation directly;
        /// any other member count falls back to the base value.
        /// </summary>
        internal override ESRI.ArcGIS.PE.PeGeogtran PeGeogTran
        {
            get
            {
                if (CartographicTransforms.Count == 1)
                {
                    CartographicTransformImpl tif = CartographicTransforms[0] as CartographicTransformImpl;
                    if (tif != null)
                    {
                        return tif.PeGeogTran;
                    }
                }
                return base.PeGeogTran;
            }
        }

        /// <summary>
        /// Applies the same one-member shortcut to the vertical engine transformation.
        /// </summary>
        internal override ESRI.ArcGIS.PE.PeVerttran PeVertTran
        {
            get
            {
                if (CartographicTransforms.Count == 1)
                {
                    CartographicTransformImpl tif = CartographicTransforms[0] as CartographicTransformImpl;
                    if (tif != null)
                    {
                        return tif.PeVertTran;
                    }
                }
                return base.PeVertTran;
            }
        }
        #endregion


        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Example with two members and a defined code:
        /// COMPD_CT[wkt1,wkt2,POLICY["ConcatenateLeftToRight"],authority]. The authority part is
        /// left out when undefined, and a null member list falls back to the base text.
        /// </summary>
        public override string WellKnownText
        {
            get
            {
                if (CartographicTransforms != null)
                {
                    String wkt = "COMPD_CT[";

                    foreach (ICartographicTransform tr in CartographicTransforms)
                    {
                        wkt = wkt + tr.WellKnownText + ",";
                    }
                    wkt = wkt + "POLICY[\"" + Policy.ToString() + "\"]";
                    if (AuthorityCode.IsDefined)
                    {
                        wkt = wkt + "," + AuthorityCode.WellKnownText;
                    }
                    wkt = wkt + "]";

                    return wkt;
                }
                return base.WellKnownText;
            }
        }

        #region ICompoundTransform Members

        /// <summary>
        /// i must lie in 0 to member count minus 1. The flags are filled by SetupFrom and are false
        /// unless a policy branch set them.
        /// </summary>
        public virtual bool UsesReverseTransform(int i)
        {
            return m_UsesReverseTransform[i];
        }

        /// <summary>
        /// Non-null only under CascadeUseLargestArea after a successful area lookup for member i.
        /// </summary>
        public virtual IArea AreaOfTransform(int i)
        {
            return m_TransformAreas[i];
        }

        #endregion

        #region ICartographicTransform Members
        public override string Name
        {
            get 
            {
                // Generated and cached when no name was given. For example, policy
                // ConcatenateLeftToRight with members T1 and T2 gives
                // "CompoundTransform_ConcatenateLeftToRight T1 T2".
                if (String.IsNullOrEmpty(m_Name))
                {
                    m_Name = "CompoundTransform_" + m_Policy.ToString();

                    foreach (ICartographicTransform I in m_CartographicTransforms)
                    {
                        m_Name = m_Name + " " + I.Name;
                    }
                }

                return m_Name; 
            }
        }

        public ConflationPolicy Policy
        {
            get
            {
                return m_Policy;
            }
        }

        /// <summary>
        /// Returns the stored list itself. Changes made to it later are not reflected in the ends,
        /// reverse flags or areas that SetupFrom already computed.
        /// </summary>
        public IList<ICartographicTransform> CartographicTransforms 
        {
            get
            {
                return m_CartographicTransforms;
            }
        }

        #endregion
    }
}
