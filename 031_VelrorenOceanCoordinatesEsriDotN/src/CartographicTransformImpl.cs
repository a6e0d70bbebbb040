using ESRI.ArcGIS.PE; // ESRI.ArcGIS.PE.dll

using System;
using System.Text;
using System.Reflection;
using System.Xml;

namespace Velroren.Ocean.Coordinates.EsriDotNetEngine
{
  /// <summary>
  /// ESRI.Net API based implementation of the  ICartographicTransform interface.
  /// </summary>
  class CartographicTransformImpl : ICartographicTransform, IEngineSource, IDisposable
  {
    #region Protected Fields

    // The ESRI PE representation of this transform., could be a genographic or vertical transform
    protected PeGeogtran m_peGeogTran;
    protected PeVerttran m_peVertTran;

    protected bool m_UserDefined;
    protected bool m_UserDefinedIsSet;

    // A reference to the service that creates this instance.
    protected ICoordinateService m_Service;
    // Reference to the engine that created this instance. Only needed for injecting authority code(s) into ESRI API.
    protected EngineImpl m_Engine;

    protected ReturnStatusCode m_Status;

    // Attributes.
    protected string m_Name;
    protected AuthorityCode m_AuthorityCode;
    protected bool m_AuthorityCodeIsSet;
    protected string m_TransformString;

    // Cached.
    protected ICoordinateReferenceSystem m_From;
    protected ICoordinateReferenceSystem m_To;

    #endregion

    #region Construction

    /// <summary>
    /// Instantiates a user defined transform from a string definition.
    /// </summary>
    /// <param name="name"></param>
    /// <param name="description"></param>
    /// <param name="ac"></param>
    /// <param name="transformString"></param>
    /// <param name="service"></param>
    /// <param name="engine"></param>
    internal CartographicTransformImpl(string name, string description, AuthorityCode ac, string transformString, ICoordinateService service, EngineImpl engine)
    {
      m_Name = name;
      Description = description;
      m_Service = service;
      m_Engine = engine;

      UserDefined = true;

      m_Status = SetupFrom(transformString);

      if (ac.IsDefined)
      {
        AuthorityCode = ac;
      }
    }

    /// <summary>
    /// Instantiates a system transform from a factory code.
    /// </summary>
    /// <param name="factoryCode"></param>
    /// <param name="service"></param>
    /// <param name="engine"></param>
    internal CartographicTransformImpl(int factoryCode, ICoordinateService service, EngineImpl engine)
    {
      m_Name = null;
      Description = string.Empty;
      m_Engine = engine;
      m_Service = service;

      m_Status = SetupFrom(factoryCode);
    }


    /// <summary>
    /// Instantiates a transform from its XML description.
    /// </summary>
    internal CartographicTransformImpl(XmlElement node, ICoordinateService service, EngineImpl engine)
    {
      m_Engine = engine;
      m_Service = service;

      m_Status = SetupFrom(node);
    }

    /// <summary>
    /// Returns the factory codes of all geographic transformations.
    /// </summary>
    internal static int[] GetTransformFactoryCodes()
    {
      int[] codes = PeFactoryCodelist.geogtran(null);
      return codes;
    }

    /// <summary>
    /// Returns the factory codes of all vertical transformations.
    /// </summary>
    internal static int[] GetVertTransformFactoryCodes()
    {
      int[] codes = PeFactoryCodelist.verttran(null);
      return codes;
    }

    #endregion

    #region Internal Properties

    /// <summary>
    /// The service that created this instance.
    /// </summary>
    internal ICoordinateService Service
    {
      get { return m_Service; }
    }

    /// <summary>
    /// Gets the underlying PE geographic transform object, could be null.
    /// </summary>
    internal virtual PeGeogtran PeGeogTran
    {
      get { return m_peGeogTran; }
    }

    /// <summary>
    /// Gets the underlying PE vertical transform object, could be null.
    /// </summary>
    internal virtual PeVerttran PeVertTran
    {
      get { return m_peVertTran; }
    }

    /// <summary>
    /// The status of the setup of this instance.
    /// </summary>
    internal ReturnStatusCode Status
    {
      get { return m_Status; }
    }

    /// <summary>
    /// Indicates whether this transform is found in the factory catalog.
    /// </summary>
    internal bool IsInFactoryCatalog
    {
      get;
      set;
    }
    #endregion

    #region Private Methods

    // Sets up this instance from factory code.
    private ReturnStatusCode SetupFrom(int factoryCode)
    {
      // The same code is tried as both a geographic and a vertical transform; either one may
      // succeed, and both may be non-null.
      m_peGeogTran = PeFactory.geogtran(factoryCode);
      m_peVertTran = PeFactory.verttran(factoryCode);

      ReturnStatusCode status;
      if ((m_peGeogTran == null) && (m_peVertTran == null))
      {
        status = ReturnStatusCode.InvalidId;
      }
      else
      {
        // This means the factory code has been provided. Let us set the name and indicate that it came from the factory (not user defined).
        status = ReturnStatusCode.Ok;

        string authority = WellKnownAuthorities.EPSG;
        string code = factoryCode.ToString();

        // The value 32768 itself still counts as EPSG; only strictly larger codes are treated as
        // ESRI.
        if (factoryCode > 32768)
        {
          // Codes above 32768 belong to ESRI
          authority = WellKnownAuthorities.ESRI;
        }
        // Assigning through the property marks the code as set, and because the authority is EPSG
        // or ESRI it does not flag the transform as user defined.
        AuthorityCode = new AuthorityCode(authority, code);
      }

      return status;
    }

    // Sets up this instance from well-known text.
    private ReturnStatusCode SetupFrom(string transformString)
    {
      // Strip the grid file extensions before parsing the transform string
      while (transformString.Contains(".gsb"))
      {
        transformString = transformString.Replace(".gsb", "");
      }

      m_peGeogTran = ESRI.ArcGIS.PE.PeGeogtran.fromString(transformString);
      m_peVertTran = PeVerttran.fromString(transformString);

      ReturnStatusCode status;
      if ((m_peGeogTran == null) && (m_peVertTran == null))
      {
        int factoryCode = 0;

        // Tries to still parse in the off chance it is in fact just a string containing the factory code as an integer.
        if (int.TryParse(transformString, out factoryCode))
        {
          status = SetupFrom(factoryCode);
        }
        else
        {
          status = ReturnStatusCode.GeographicTransformationMissing;
        }
      }
      else
      {
        status = ReturnStatusCode.Ok;
      }

      return status;
    }

    /// <summary>
    /// Sets up this instance from its XML description.
    /// </summary>
    /// <param name="element"></param>
    /// <returns></returns>
    private ReturnStatusCode SetupFrom(XmlElement element)
    {
      // The default status is GeographicTransformationMissing, so a wrong element name, or an
      // element with neither WKT nor a numeric code, reports a missing transform.
      ReturnStatusCode status = ReturnStatusCode.GeographicTransformationMissing;

      if ((element != null) && (element.Name == "ISimpleTransform"))
      {
        // Tries to fetch name, description and authority code
        string name = null;
        string desc = null;
        string wkt = null;
        AuthorityCode ac = AuthorityCode.Undefined;

        if (element.Attributes["name"] != null)
        {
          name = element.Attributes["name"].Value;
          if (!string.IsNullOrEmpty(name))
          {
            Name = name;
            m_UserDefined = true;
            m_UserDefinedIsSet = true;
          }
        }

        if (element["Description"] != null)
        {
          desc = element["Description"].InnerText;
          // This tests the name rather than desc, so a description is kept only when a non-empty
          // name attribute was also present.
          if (!string.IsNullOrEmpty(name))
          {
            Description = desc;
            m_UserDefined = true;
            m_UserDefinedIsSet = true;
          }
        }

        // Gets the Authority code
        if (element["AuthorityCode"] != null)
        {
          AuthorityCode.TryParse(element["AuthorityCode"].InnerText, out ac);
        }

        // Gets the WKT
        if (element["WKT"] != null)
        {
          wkt = element["WKT"].InnerText;
        }

        if (element["AuthorityCode"] != null)
        {
          AuthorityCode.TryParse(element["AuthorityCode"].InnerText, out ac);
        }
        
        // WKT wins over the authority code; the code is used only to build the transform when no
        // WKT is stored.
        if (wkt != null)
        {
          status = SetupFrom(wkt);
        }
        else if (ac.IsDefined)
        {
          // We have no WKT. Use the authority code (EPSG number) to create the transform.

          int factoryCode = 0;
          // A non-numeric code leaves the status as GeographicTransformationMissing.
          if (int.TryParse(ac.Code, out factoryCode))
          {
            status = SetupFrom(factoryCode);
          }
        }

        // This runs after SetupFrom so that the stored code replaces the EPSG or ESRI code that
        // factory setup derives; a non-standard authority also marks the transform as user
        // defined.
        if (ac.IsDefined)
        {
          // Set the authority code here - overriding any authority code set by the SetupFrom( code )
          AuthorityCode = ac;
        }

      }

      return status;
    }

    #endregion

    #region ICartographicTransform Members

    ///<summary>
    /// A boolean giving information about the reversibilty of an ICartographicTransform. When set to true,
    /// a Coordinate System Service will not fail when registering this ICartographicTransform.
    ///</summary>
    /// <remarks> Currently we assumed it to always be true!!! </remarks>
    public bool Reversible
    {
      get { return true; }
    }

    /// <summary>
    /// The engine that created this instance.
    /// </summary>
    public IEngine Engine
    {
      get { return m_Engine; }
    }

    /// <summary>
    /// The name of this tranform.
    /// </summary>
    public virtual string Name
    {
      get
      {
        if (string.IsNullOrEmpty(m_Name))
        {
          if (m_peGeogTran != null)
          {
            m_Name = m_peGeogTran.getName();
          }
          else if (m_peVertTran != null)
          {
            m_Name = m_peVertTran.getName();
          }
          if (string.IsNullOrEmpty(m_Name))
          {
            m_Name = "<none>";
          }
        }
        return m_Name;
      }
      set
      {
        m_Name = value;
        // Any explicit name, including one set during XML load, makes the transform user defined.
        UserDefined = true;
      }
    }

    /// <summary>
    /// The description of this tranform.
    /// </summary>
    public string Description { get; set; }

    /// <summary>
    /// Gets the authority code.
    /// </summary>
    /// <remarks>
    ///The official reference of the transform (for instance EPSG or ESRI name).
    /// The AuthorityCode.Authority is the fully qualified entity that maintains an up-to-date definition of different tranformations required to reproject data from one coordinate system to another.
    /// The AuthorityCode.Code identifies the precise transformation within the authority catalog.
    /// Two examples of wellknow AuthorityCode. Authority are :
    /// http://www.epsg.org/ which maintains an up-to-date catalog of Earth Parameter definitions.
    /// http://www.esri.com/ whch maintains an up-to-date catalog of GIS definitions.
    /// </remarks>
    public AuthorityCode AuthorityCode
    {
      get {
        // The derived code is computed once and cached; later changes to the PE objects are not
        // reflected.
        if (!m_AuthorityCodeIsSet)
        {
        PeAuthority peAuth = null;
        string auth = string.Empty;
        string code = string.Empty;

          // First handle the geo transform
          if (m_peGeogTran != null)
          {
            peAuth = m_peGeogTran.getAuth();
          }

          // Then handle the vert transform
          if (m_peVertTran != null)
          {
            if (peAuth == null)
            {
              peAuth = m_peVertTran.getAuth();
            }      
          }

          // No authority or no code - Try to get hold of the code some other way
          if ((peAuth == null) || (peAuth.getCode() < 0))
          {
            int intCode = 0;

            if (m_peGeogTran != null)
            {
              intCode = m_peGeogTran.getCode();
              if (intCode < 0)
              {
                intCode = PeFactory.getCode(m_peGeogTran);
              }
            }

            // The vertical code is consulted only when the geographic one yielded 0; a negative
            // result from both lookups still produces a code string such as "-1".
            if ((m_peVertTran != null) && (intCode == 0))
            {
              intCode = m_peVertTran.getCode();
              if (intCode < 0)
              {
                intCode = PeFactory.getCode(m_peVertTran);
              }
            }

            if (intCode != 0)
            {
              code = intCode.ToString();
            }
          }
          else
          {
            // Get authority code and name
            int codeInt = peAuth.getCode();
            if (codeInt != 0)
            {
              code = codeInt.ToString();
            }
            auth = peAuth.getName();
          }

          if (string.IsNullOrEmpty(auth) && !string.IsNullOrEmpty(code))
          {
            // We can't return an AuthorityCode with an authority name that is null or empty!!!
            // So give it an authority if has a numeric code, but no authority

            // Based on the authority code we should be able to deduce the authority name
            if (int.Parse(code) > 32768)
            {
              auth = WellKnownAuthorities.ESRI;
            }
            else
            {
              auth = WellKnownAuthorities.EPSG;
            }
          }

          m_AuthorityCode = new AuthorityCode(auth, code);
          m_AuthorityCodeIsSet = true;
        }

        return m_AuthorityCode;
      }
      set
      {
        m_AuthorityCode = value;
        m_AuthorityCodeIsSet = true;

        // If we provide a source other than EPSG or ESRI, the transform is user defined
        if ((m_AuthorityCode.Authority != WellKnownAuthorities.EPSG) &&
          (m_AuthorityCode.Authority != WellKnownAuthorities.ESRI))
        {
          m_UserDefined = true;
          m_UserDefinedIsSet = true;
          m_TransformString = null;

          int intCode;
          if (int.TryParse(m_AuthorityCode.Code, out intCode))
          {
            // We have a numeric code that we can use to inject the authority code
            PeAuthority peAuth = new PeAuthority(m_AuthorityCode.Authority, intCode, "");

            // The new authority is pushed into the PE objects only when the engine allows it and
            // the code is numeric; otherwise only this wrapper changes.
            if (m_Engine.InjectAuthorityCodeIntoESRI && (peAuth != null))
            {
              if (m_peGeogTran != null)
              {
                m_peGeogTran.setAuth(peAuth);
              }

              if (m_peVertTran != null)
              {
                m_peVertTran.setAuth(peAuth);
              }
            }
          }
        }
      }
    }


    /// <summary>
    /// The well known text of the transform.
    /// </summary>
    public virtual string WellKnownText
    {
      get 
      {
	      if (m_TransformString == null)
	      {
	        if (m_peGeogTran != null)
	        {
	          m_TransformString = m_peGeogTran.toString(1);
	        }
	        else if (m_peVertTran != null)
	        {
	          m_TransformString = m_peVertTran.toString(1);
	        }
	      }
	
	      return m_TransformString;
      }
    }

    /// <summary>
    /// Flags this instance as user defined or not.
    /// </summary>
    public bool UserDefined
    {
      get
      {
        if (!m_UserDefinedIsSet)
        {
          if ((AuthorityCode.Authority == WellKnownAuthorities.EPSG) ||
              (AuthorityCode.Authority == WellKnownAuthorities.ESRI)
          )
          {
            m_UserDefined = false;
          }
          else
          {
            m_UserDefined = true;
          }
          m_UserDefinedIsSet = true;
        }

        return m_UserDefined;
      }
      set
      {
        // Any assignment, true or false, forces user defined to true.
        m_UserDefinedIsSet = true;
        m_UserDefined = true;
      }
    }

    #endregion

    #region IPersistable Members

    public void Dispose()
    {
      // The PE objects don't implement IDisposable
    }

    internal virtual XmlElement ToXml(XmlDocument doc)
    {
      XmlElement transformElement = doc.CreateElement("ISimpleTransform");

      if (UserDefined)
      {
        XmlAttribute nameAttribute = doc.CreateAttribute("name");
        nameAttribute.Value = Name;
        transformElement.Attributes.Append(nameAttribute);

        if (!string.IsNullOrEmpty(Description))
        {
          XmlElement descriptionElement = doc.CreateElement("Description");
          XmlText descriptionText = doc.CreateTextNode(Description);
          descriptionElement.AppendChild(descriptionText);
          transformElement.AppendChild(descriptionElement);
        }
      }

      AuthorityCode ac = AuthorityCode;
      if (ac.IsDefined)
      {
        XmlElement acEle = doc.CreateElement("AuthorityCode");
        XmlText acText = doc.CreateTextNode(ac.GetTextualRepresentation());
        acEle.AppendChild(acText);
        transformElement.AppendChild(acEle);
      }

      // This scans the whole document built so far, so the presence of "VerboseWKT" anywhere in it
      // forces WKT output for every transform written into that document.
      bool isVerbose = doc.InnerXml.Contains("VerboseWKT");

      // Non-catalogue authorities cannot be rebuilt from their code, so their WKT is always
      // written.
      isVerbose |= (ac.Authority != WellKnownAuthorities.EPSG) && (ac.Authority != WellKnownAuthorities.ESRI);

      if (!isVerbose)
      {
        // A registered transform that is not in the factory catalog can't be retrieved by its code later,
        // so its WKT has to be written.
        CartographicTransformImpl transform = m_Engine.GetCartographicTransformByKey(ac.ToString()) as CartographicTransformImpl;
        if ((transform != null) && (!transform.IsInFactoryCatalog))
        {
          isVerbose = true;
        }
      }

      if (isVerbose)
      {
        XmlElement wktElement = doc.CreateElement("WKT");
        XmlText wktText = doc.CreateTextNode(WellKnownText);
        transformElement.AppendChild(wktElement);
        wktElement.AppendChild(wktText);
      }

      return transformElement;
    }

    internal string ToStringForStorage()
    {
      XmlDocument doc = new XmlDocument();
      XmlElement transformElement = ToXml(doc);
      doc.AppendChild(transformElement);

      StringBuilder xmlString = new StringBuilder();
      XmlWriter writer = XmlWriter.Create(xmlString);
      doc.WriteContentTo(writer);
      writer.Flush();

      return Engine.Name + "," + EngineSettings.VersionNumber.ToString() + ": " + xmlString.ToString();
    }
    #endregion

    #region IObject Members

    /// <summary>
    /// Provides a textual explanation of this instance.
    /// This should be suitable to feed popups in graphical interface for instance.
    /// </summary>
    /// <returns></returns>
    public override string ToString()
    {
      return Name;
    }

    /// <summary>
    /// Returns a hash code corresponding to this instance.
    /// </summary>
    /// <returns>
    /// A 32 bit signed hash code value.
    /// </returns>
    public override int GetHashCode()
    {
      return base.GetHashCode();
    }

    /// <summary>
    /// Compares this instance to a specified obj for equality.
    /// </summary>
    /// <param name="obj">The object to compare with.</param>
    /// <returns>
    /// True if it is equal, false otherwise.
    /// </returns>
    public override bool Equals(object obj)
    {
      CartographicTransformImpl otherImpl = obj as CartographicTransformImpl;
      if (otherImpl == null)
      {
        return false;
      }
      if (this == otherImpl)
      {
        return true;
      }

      if (!EqualsInBehavior(obj as ICartographicTransform))
      {
        return false;
      }

      if (!string.IsNullOrEmpty(Name) && !Name.Equals(otherImpl.Name))
      {
        return false;
      }
      if (string.IsNullOrEmpty(Name) && !string.IsNullOrEmpty(otherImpl.Name))
      {
        return false;
      }

      if (!string.IsNullOrEmpty(Description) && !Description.Equals(otherImpl.Description))
      {
        return false;
      }
      if (string.IsNullOrEmpty(Description) && !string.IsNullOrEmpty(otherImpl.Description))
      {
        return false;
      }

      if (!AuthorityCode.Equals(otherImpl.AuthorityCode))
      {
        return false;
      }

      return true;
    }

    #endregion

    #region IEqualityComparable<ICartographicTransform> Members

    /// <summary>
    /// The options used when creating the From and To coordinate systems.
    /// </summary>
    internal CreationOptions Options
    {
      get;
      set;
    }

    /// <summary>
    /// Gets the From CRS.
    /// </summary>
    public ICoordinateReferenceSystem From
    {
      get
      {
        if (m_From == null)
        {
          string fromString = null;

          // Need to retrieve the From system from somewhere.
          if (m_peGeogTran != null)
          {
            // A missing PE transform or endpoint throws instead of returning null; the resulting
            // CRS is cached in m_From.
            PeGeogcs fromCRS = m_peGeogTran.getGeogcs1();
            if (fromCRS != null)
            {
              fromString = fromCRS.toString(1);
            }
          }
          else if (m_peVertTran != null)
          {
            PeVertcs fromCRS = m_peVertTran.getVertcs1();
            if (fromCRS != null)
            {
              fromString = fromCRS.toString(1);
            }
          }

          if (fromString == null)
          {
            throw new InvalidOperationException("Failed to get hold of the From coordinate system.");
          }
          ILateBoundCoordinateReferenceSystem fromEquivalent = null;
          // The status returned by the engine is ignored, so m_From may stay null and be retried
          // on the next access.
          m_Engine.CreateLateBoundCoordinateReferenceSystem(null, null, AuthorityCode.Undefined, fromString, out fromEquivalent, Options);
          m_From = fromEquivalent;
        }

        return m_From;
      }
    }

    /// <summary>
    /// Gets the To CRS.
    /// </summary>
    public ICoordinateReferenceSystem To
    {
      get
      {
        if (m_To == null)
        {
          string toString = null;
          if (m_peGeogTran != null)
          {
            PeGeogcs toCRS = m_peGeogTran.getGeogcs2();
            if (toCRS != null)
            {
              toString = toCRS.toString(1);
            }
          }
          else if (m_peVertTran != null)
          {
            PeVertcs toCRS = m_peVertTran.getVertcs2();
            if (toCRS != null)
            {
              toString = toCRS.toString(1);
            }
          }
          if (toString == null)
          {
            throw new InvalidOperationException("Failed to get hold of the From coordinate system.");
          }
          ILateBoundCoordinateReferenceSystem toEquivalent = null;
          m_Engine.CreateLateBoundCoordinateReferenceSystem(null, null, AuthorityCode.Undefined, toString, out toEquivalent, Options);
          m_To = toEquivalent;
        }

        return m_To;
      }
    }

    internal bool SetFromTo(ILateBoundCoordinateReferenceSystem fromCRS, ILateBoundCoordinateReferenceSystem toCRS)
    {
      if ((fromCRS != null) && (toCRS != null))
      {
        ILateBoundCoordinateReferenceSystem fromEquivalent, toEquivalent;
        string fromString, toString;

        // Need to retrieve the From system from somewhere.
        if (m_peGeogTran != null)
        {
          PeGeogcs fromCRS2 = m_peGeogTran.getGeogcs1();
          PeGeogcs toCRS2 = m_peGeogTran.getGeogcs2();
          if ((fromCRS2 == null) || (toCRS2 == null))
          {
            throw new InvalidOperationException("Failed to get hold of the From/To coordinate system.");
          }

          // Convert the From and To coordinate systems to strings
          fromString = fromCRS2.toString(1);
          toString = toCRS2.toString(1);
        }
        else if (m_peVertTran != null)
        {
          PeVertcs fromCRS2 = m_peVertTran.getVertcs1();
          PeVertcs toCRS2 = m_peVertTran.getVertcs2();
          if ((fromCRS2 == null) || (toCRS2 == null))
          {
            throw new InvalidOperationException("Failed to get hold of the From/To vertical coordinate system.");
          }

          // Convert the From and To coordinate systems to strings
          fromString = fromCRS2.toString(1); ;
          toString = toCRS2.toString(1);
        }
        else
        {
          return false;
        }

        // Use the strings to create late bound From and To coordinate systems
        Engine.CreateLateBoundCoordinateReferenceSystem(null, null, AuthorityCode.Undefined, fromString, out fromEquivalent, Options);
        Engine.CreateLateBoundCoordinateReferenceSystem(null, null, AuthorityCode.Undefined, toString, out toEquivalent, Options);

        // If the results of the above late bound CRS's match the fromCRS and toCRS's in terms
        // of behavior then the fromCRS and toCRS must be bound correctly
        if (fromCRS.EqualsInBehavior(fromEquivalent) && toCRS.EqualsInBehavior(toEquivalent))
        {
          // Then store them away as from and to.
          m_From = fromCRS;
          m_To = toCRS;

          return true;
        }
      }

      return false;
    }

    /// <summary>
    /// Indicates whether another ICartographicTransform has all behaviors equals to this one.
    /// </summary>
    /// <param name="other"></param>
    /// <returns></returns>
    public virtual bool EqualsInBehavior(ICartographicTransform other)
    {
      if (other == null)
      {
        return false;
      }
      if (this == other)
      {
        return true;
      }

      CartographicTransformImpl otherImpl = other as CartographicTransformImpl;
      if (otherImpl != null)
      {
        // First try with geographic transformations
        PeGeogtran thisTran = PeGeogTran;
        PeGeogtran otherTran = otherImpl.PeGeogTran;

        if ((thisTran != null) && (otherTran != null))
        {
          string w1 = otherTran.toString(1);
          if (string.IsNullOrEmpty(w1))
          {
            return false;
          }

          // The split point is the first quote-comma, which is the end of the quoted name in
          // GEOGTRAN["name",...; the rest holds the parameters.
          int i = w1.IndexOf("\",");
          if (i < 0)
          {
            return false;
          }
          // Compare against the other definition carrying this transform's name, so that only the parameters count
          PeGeogtran otherTranClone = PeGeogtran.fromString("GEOGTRAN[\"" + thisTran.getName() + w1.Substring(i));
          if (otherTranClone == null)
          {
            return false;
          }
          // Names are ignored, so two transforms with different names but the same parameters
          // compare equal.
          return thisTran.isEqual(otherTranClone);
        }

        // Then with vertical transformations
        PeVerttran thisVertTran = PeVertTran;
        PeVerttran otherVertTran = otherImpl.PeVertTran;

        if ((thisVertTran != null) && (otherVertTran != null))
        {
          // They can be either equal in ESRI API, or if they have the same non-empty WKT
          if (thisVertTran.Equals(otherVertTran))
          {
            return true;
          }

          // Two vertical transforms with null or empty WKT are never treated as equal through this
          // branch.
          if (!string.IsNullOrEmpty(WellKnownText) && (WellKnownText == otherImpl.WellKnownText))
          {
            return true;
          }
        }
      }

      return false;
    }

    #endregion
  }
}
