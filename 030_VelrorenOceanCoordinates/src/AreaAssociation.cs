/*
 * Pairs the identity of a coordinate object with the identity of an area, each held as an
 * AuthorityCode, and round-trips the pair through an XML element. The element is named after the
 * runtime type, and its two attributes hold the identities' well-known text. Create is the reading
 * side: it parses both attributes with AuthorityCode.TryParse and then chooses the class to
 * construct from the element name. So ToXml output of AreaAssociation, or of either subclass that
 * Create names, reads back as the same type. Equals, GetHashCode and ToString all work from the
 * four authority and code strings, and Equals and ToString also use the type.
 */
using System;
using System.Xml;

namespace Velroren.Ocean.Coordinates
{
    public class AreaAssociation
    {
        /// <summary>
        /// Both identity fields are private and written only in the constructors, so a pair keeps
        /// its identities for life.
        /// </summary>
        private AuthorityCode m_ObjectIdentity;
        private AuthorityCode m_AreaIdentity;

        /// <summary>
        /// Only a true skipVerification gets through; false throws. This path stores the identities
        /// without the IsDefined checks that the internal constructor makes.
        /// </summary>
        private AreaAssociation(AuthorityCode objectIdentity, AuthorityCode areaIdentity, bool skipVerification)
        {
            if (!skipVerification)
            {
                throw new ArgumentException("skipVerification", "Use the public constructor with verification.");
            }
            m_ObjectIdentity = objectIdentity;
            m_AreaIdentity = areaIdentity;
        }

        /// <summary>
        /// Both identities must be defined, meaning non-empty authority and code. Create checks
        /// both before calling this, and reports an Undefined identity in its returned status.
        /// </summary>
        internal AreaAssociation(AuthorityCode objectIdentity, AuthorityCode areaIdentity)
        {
            if (!objectIdentity.IsDefined)
                throw new ArgumentException("objectIdentity", "Cannot be undefined.");
            if (!areaIdentity.IsDefined)
                throw new ArgumentException("areaIdentity", "Cannot be undefined.");

            m_ObjectIdentity = objectIdentity;
            m_AreaIdentity = areaIdentity;
        }

        public AuthorityCode ObjectIdentity { get { return m_ObjectIdentity; } }
        public AuthorityCode AreaIdentity { get { return m_AreaIdentity; } }

        /// <summary>
        /// The checks run in a fixed order: both authorities, then both codes, then the exact
        /// runtime type. The strings are compared with !=, which is ordinal and case-sensitive, so
        /// authority "A" and authority "a" make two pairs unequal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is AreaAssociation aObj))
            {
                return false;
            }

            if (aObj.ObjectIdentity.Authority != this.ObjectIdentity.Authority 
                || aObj.AreaIdentity.Authority != this.AreaIdentity.Authority)
            {
                return false;
            }

            if (aObj.ObjectIdentity.Code != this.ObjectIdentity.Code
                || aObj.AreaIdentity.Code != this.AreaIdentity.Code)
            {
                return false;
            }

            // A base AreaAssociation and a subclass instance with identical identities are unequal
            // here. GetHashCode ignores the type, so such pairs share a hash, which is allowed for
            // unequal objects.
            if (aObj.GetType() != this.GetType())
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// GetType().Name lets each subclass write its own element name, and Create relies on that
        /// name to choose the constructor. The values come from WellKnownText, which writes an
        /// empty part as the word null. TryParse turns that word back into a null part, so Create
        /// reports such a pair as undefined.
        /// </summary>
        public XmlElement ToXml(XmlDocument doc)
        {
            string typename = GetType().Name;
            XmlElement fragment = doc.CreateElement(typename);

            XmlAttribute objectIdAttr = doc.CreateAttribute("objectIdentity");
            objectIdAttr.Value = ObjectIdentity.WellKnownText;
            fragment.Attributes.Append(objectIdAttr);

            XmlAttribute areaIdAttr = doc.CreateAttribute("areaIdentity");
            areaIdAttr.Value = AreaIdentity.WellKnownText;
            fragment.Attributes.Append(areaIdAttr);

            return fragment;
        }

        /// <summary>
        /// Returns Error with a null pair when the element is null or its name does not end in
        /// "AreaAssociation". A parse failure is recorded in the status, and construction is
        /// attempted only when both identities are defined.
        /// </summary>
        public static ReturnStatus Create(XmlElement element, out AreaAssociation pair)
        {
            ReturnStatusCode rc = ReturnStatusCode.Error;
            string msg = String.Empty;
            pair = null;

            if (element != null && element.Name.EndsWith("AreaAssociation"))
            {
                AuthorityCode codeObjectId = AuthorityCode.Undefined;
                AuthorityCode codeAreaId = AuthorityCode.Undefined;
                // Ok is set only once the name has matched. Each later failure overwrites it with
                // ErrorParsingAreaFromText and appends to msg, so msg lists every failure, for
                // example one message for each of two bad attributes.
                rc = ReturnStatusCode.Ok;
                // A missing or empty attribute leaves the code Undefined, which is reported in
                // the returned status instead of constructing.
                if (element.Attributes["objectIdentity"] != null)
                {
                    string v1 = element.Attributes["objectIdentity"].Value;
                    if (!string.IsNullOrEmpty(v1))
                    {
                        // On failure TryParse sets codeObjectId to Undefined, so the IsDefined
                        // check below adds a second message. For example, objectIdentity "A" has
                        // no separator, which yields "failed parsing objectIdentity; undefined
                        // objectIdentity or areaIdentity; ".
                        if (!AuthorityCode.TryParse(v1, out codeObjectId))
                        {
                            rc = ReturnStatusCode.ErrorParsingAreaFromText;
                            msg += "failed parsing objectIdentity; ";
                        }
                    }
                }
                if (element.Attributes["areaIdentity"] != null)
                {
                    string v2 = element.Attributes["areaIdentity"].Value;
                    if (!string.IsNullOrEmpty(v2))
                    {
                        if (!AuthorityCode.TryParse(v2, out codeAreaId))
                        {
                            rc = ReturnStatusCode.ErrorParsingAreaFromText;
                            msg += "failed parsing areaIdentity; ";
                        }
                    }
                }

                // A name that passed the EndsWith test must still equal one of the three type
                // names exactly. For example, "OtherAreaAssociation" reaches the final else, pair
                // stays null and the name is reported.
                if (!codeObjectId.IsDefined || !codeAreaId.IsDefined)
                {
                    rc = ReturnStatusCode.ErrorParsingAreaFromText;
                    msg += "undefined objectIdentity or areaIdentity; ";
                }
                else if (element.Name == typeof(AreaAssociation).Name)
                {
                    pair = new AreaAssociation(codeObjectId, codeAreaId);
                }
                else if (element.Name == typeof(CoordinateReferenceSystemAreaAssociation).Name)
                {
                    pair = new CoordinateReferenceSystemAreaAssociation(codeObjectId, codeAreaId);
                }
                else if (element.Name == typeof(CartographicTransformAreaAssociation).Name)
                {
                    pair = new CartographicTransformAreaAssociation(codeObjectId, codeAreaId);
                }
                else
                {
                    rc = ReturnStatusCode.ErrorParsingAreaFromText;
                    msg += "Bad element name: " + element.Name;
                }
            }
            return new ReturnStatus(rc, msg);
        }

        /// <summary>
        /// Combines the authorities and codes, so two associations that compare equal hash
        /// the same.
        /// </summary>
        public override int GetHashCode()
        {
            // unchecked lets the multiply-and-add chain wrap on overflow instead of throwing in a
            // checked build. The four parts are combined in a fixed order with factor 31, so
            // swapping object and area identities changes the hash.
            unchecked
            {
                int h = HashOf(ObjectIdentity.Authority);
                h = h * 31 + HashOf(ObjectIdentity.Code);
                h = h * 31 + HashOf(AreaIdentity.Authority);
                h = h * 31 + HashOf(AreaIdentity.Code);
                return h;
            }
        }

        /// <summary>
        /// Null strings hash to 0. Undefined has null fields, and TryParse produces null from the
        /// word null.
        /// </summary>
        private static int HashOf(object o)
        {
            return o == null ? 0 : o.GetHashCode();
        }

        /// <summary>
        /// For example, identities A/1 and B/2 print as
        /// [AreaAssociation,AUTHORITY["A","1"],AUTHORITY["B","2"]].
        /// </summary>
        public override string ToString()
        {
            string typename = GetType().Name;
            return "[" + typename + "," + ObjectIdentity.WellKnownText + "," + AreaIdentity.WellKnownText + "]";
        }
    }
}
