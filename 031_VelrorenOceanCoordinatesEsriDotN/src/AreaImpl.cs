using System;
using System.Globalization;
using System.Text;
using System.Xml;
using Velroren.Ocean.Units;
using Velroren.Ocean.Geometry;
using ESRI.ArcGIS.PE;

namespace Velroren.Ocean.Coordinates.EsriDotNetEngine
{
  /// <summary>
  /// ESRI  .Net API implementation of the interface IArea.
  /// </summary>
  class AreaImpl : IArea, IEngineSource, IAuthorityCodeSource
  {
    #region Private Fields

    private string m_Name;
    private string m_Description;
    private AuthorityCode m_AuthorityCode;
    private EngineImpl m_Engine;
    private ReturnStatusCode m_Status;
    private ICoordinateReferenceSystem m_Crs;
    private SphericalBox2 m_Box;

    #endregion

    #region Constructor

    /// <summary>
    /// Builds an instance of AreaImpl.
    /// </summary>
    /// <param name="element">Xml element from which it is built up.</param>
    /// <param name="engine">The engine for which this instance is built.</param>
    /// <param name="area">The area that was built.</param>
    public static ReturnStatus Create(XmlElement element, EngineImpl engine, out AreaImpl area)
    {
      // The constructor never throws on bad XML; the outcome is carried in Status and returned
      // here, so callers must check it before using the area.
      area = new AreaImpl(element, engine);
      return new ReturnStatus(area.Status, string.Empty);
    }

    #endregion

    #region Other Static Methods

    /// <summary>
    /// Gets the Area that is associated to a CRS.
    /// </summary>
    public static AreaImpl Create(ICoordinateReferenceSystem crs)
    {
      AreaImpl area = null;
      // Only late-bound CRS instances carry an area; any other implementation, or null, yields
      // null rather than an error.
      LateBoundCoordinateReferenceSystemImpl lbCrs = crs as LateBoundCoordinateReferenceSystemImpl;
      if (lbCrs != null)
      {
        area = lbCrs.GetArea();
      }
      return area;
    }

    /// <summary>
    /// Create a new area by specifying parameters programmatically.
    /// </summary>
    public static AreaImpl Create(string name, string description, AuthorityCode authorityCode, SphericalBox2 boundingBox, ICoordinateReferenceSystem crs, EngineImpl engine)
    {
      AreaImpl area = new AreaImpl(name, description, authorityCode, boundingBox, crs, engine);
      return area;
    }

    #endregion

    #region Constructor Variants

    AreaImpl(XmlElement element, EngineImpl engine)
    {
      m_Name = null;
      m_Description = null;
      m_AuthorityCode = AuthorityCode.Undefined;
      m_Box = null;
      m_Crs = null;
      m_Engine = engine;
      // The fields above are reset first so that elements missing from the XML leave null or
      // undefined values rather than stale ones.
      m_Status = SetupFrom(element);
    }

    AreaImpl(string name, string description, AuthorityCode authorityCode, SphericalBox2 boundingBox, ICoordinateReferenceSystem crs, EngineImpl engine)
    {
      m_Name = name;
      m_Description = description;
      m_AuthorityCode = authorityCode;
      m_Box = boundingBox;
      m_Crs = crs;
      m_Engine = engine;
      // Programmatic construction performs no validation, so the status is always Ok here.
      m_Status = ReturnStatusCode.Ok;
    }

    #endregion

    #region Public Properties

    public ReturnStatusCode Status
    {
      get { return m_Status; }
      set { m_Status = value; }
    }

    /// <summary>
    /// The name of the area.
    /// </summary>
    public string Name
    {
      get { return m_Name; }
    }

    /// <summary>
    /// The description of this area.
    /// </summary>
    public string Description
    {
      get
      {
        return m_Description;
      }
    }

    /// <summary>
    /// The official reference of the area  (for instance EPSG or ESRI name).
    /// </summary>
    public AuthorityCode AuthorityCode
    {
      get { return m_AuthorityCode; }
    }

    /// <summary>
    /// A distinct spherical box in which the area will live. The area may underly in area but there should be no coordinates defined by the CRS
    /// which lies outside of these bounds.
    /// </summary>
    public SphericalBox2 BoundingBox
    {
      get { return m_Box; }
    }

    /// <summary>
    /// Gets an instance of ICoordinateReferenceSystem that corresponds to the dataset area.
    /// Can be null if information is not available.
    /// </summary>
    public ICoordinateReferenceSystem CoordinateReferenceSystem
    {
      get { return m_Crs; }
    }

    #endregion

    #region Private implementation

    // Rebuilds instance from XmlElement description.
    // Returns the ReturnStatusCode that represents the status of the operation
    private ReturnStatusCode SetupFrom(XmlElement element)
    {
      // A null element or one with any name other than "IArea" is reported as ContentMismatch and
      // leaves every field at its default.
      ReturnStatusCode status = ReturnStatusCode.ContentMismatch;

      if ((element != null) && (element.Name == "IArea"))
      {
        // Tries to fetch name and description.
        string name = null;
        string desc = null;

        status = ReturnStatusCode.Ok;

        if (element.Attributes["name"] != null)
        {
          name = element.Attributes["name"].Value;
          // An empty name attribute is treated like a missing one, so the name stays null.
          if (!string.IsNullOrEmpty(name))
          {
            m_Name = name;
          }
        }

        if (element["Description"] != null)
        {
          desc = element["Description"].InnerText;
          if (!string.IsNullOrEmpty(desc))
          {
            m_Description = desc;
          }
        }

        if (element["AuthorityCode"] != null)
        {
          AuthorityCode ac;
          // The parse result is ignored; a text that does not parse leaves ac undefined, and the
          // area keeps AuthorityCode.Undefined.
          AuthorityCode.TryParse(element["AuthorityCode"].InnerText, out ac);
          if (ac.IsDefined)
          {
            m_AuthorityCode = ac;
          }
        }

        XmlElement crsElement;

        // Retrieves the bounding box.
        if (element["BoundingBox"] != null)
        {
          // The status is pessimistic until all four numbers parse, so a box with the wrong count
          // or a bad number is rejected as ValueFormatError.
          status = ReturnStatusCode.ValueFormatError;
          string boxText = element["BoundingBox"].InnerText;
          string[] separator = new string[] { " ", "," };
          // Spaces and commas both separate values and empty entries are dropped, so "1, 2,3  4"
          // gives four parts.
          string[] elements = boxText.Split(separator, StringSplitOptions.RemoveEmptyEntries);
          double x0, y0, x1, y1;
          if ((elements != null) && (elements.Length == 4))
          {
            // Parsing uses the invariant culture, which must agree with how ToXml formatted the
            // numbers or a saved box will not reload.
            if (double.TryParse(elements[0], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out x0)
              && double.TryParse(elements[1], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out y0)
              && double.TryParse(elements[2], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out x1)
              && double.TryParse(elements[3], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out y1))
            {
              m_Box = new SphericalBox2(x0, y0, x1, y1);
              status = ReturnStatusCode.Ok;
            }
          }

          if (status != ReturnStatusCode.Ok)
          {
            // Something was wrong.. not allowing this definition to proceed and be used.
            return status;
          }
        }

        // Retrieves the CRS.
        crsElement = element["CoordinateReferenceSystem"];
        if (crsElement != null)
        {
          ICoordinateReferenceSystem crs;
          // The CRS definition is expected as the first child element; if that child is text, null
          // is passed to the engine.
          XmlElement crsXmlElement = crsElement.FirstChild as XmlElement;
          ReturnStatus result = m_Engine.FromXml(crsXmlElement, out crs);
          if (result.IsOk())
          {
            m_Crs = crs;
          }

          // A failed CRS parse replaces the Ok status, so the whole area reports the failure even
          // though the other fields were read.
          status = result.Id;
        }
      }

      return status;
    }

    internal XmlElement ToXml(XmlDocument doc)
    {
      XmlElement areaElement = doc.CreateElement("IArea");

      XmlAttribute nameAttribute = doc.CreateAttribute("name");
      // The name is always written, even when null, so the attribute is always present.
      nameAttribute.Value = Name;
      areaElement.Attributes.Append(nameAttribute);

      if (!string.IsNullOrEmpty(Description))
      {
        XmlElement descriptionElement = doc.CreateElement("Description");
        XmlText descriptionText = doc.CreateTextNode(Description);
        descriptionElement.AppendChild(descriptionText);
        areaElement.AppendChild(descriptionElement);
      }

      AuthorityCode ac = this.AuthorityCode;
      if (ac.IsDefined)
      {
        XmlElement acEle = doc.CreateElement("AuthorityCode");
        XmlText acText = doc.CreateTextNode(ac.GetTextualRepresentation());
        acEle.AppendChild(acText);
        areaElement.AppendChild(acEle);
      }

      if (!SphericalBox2.IsNull(BoundingBox))
      {
        // Bounding Element
        XmlElement bbEle = doc.CreateElement("BoundingBox");
        // Sets the values of the bounding box
        string bbText = BoundingBox.BottomLeft.X.ToString(CultureInfo.InvariantCulture) + " " + BoundingBox.BottomLeft.Y.ToString(CultureInfo.InvariantCulture) + " " + BoundingBox.TopRight.X.ToString(CultureInfo.InvariantCulture) + " " + BoundingBox.TopRight.Y.ToString(CultureInfo.InvariantCulture);
        XmlText bbTextNode = doc.CreateTextNode(bbText);
        bbEle.AppendChild(bbTextNode);
        // Append the bounding box to the area element
        areaElement.AppendChild(bbEle);
      }

      if ((CoordinateReferenceSystem != null))
      {
        XmlElement crsElement = doc.CreateElement("CoordinateReferenceSystem");

        XmlElement crsXmlElement;
        ReturnStatus result = m_Engine.ToXml(CoordinateReferenceSystem, doc, out crsXmlElement);
        if (result.IsOk())
        {
          crsElement.AppendChild(crsXmlElement);
        }
        else
        {
          // When the CRS cannot be serialised, the error message is stored as text; on reload
          // FirstChild is then not an element and the CRS load fails.
          XmlText crsText = doc.CreateTextNode(result.FullMessage);
          crsElement.AppendChild(crsText);
        }

        areaElement.AppendChild(crsElement);
      }

      return areaElement;
    }

    #endregion
    #region IPersistableReference Members

    public string ToStringForStorage()
    {
      XmlDocument doc = new XmlDocument();
      XmlElement areaElement = ToXml(doc);
      doc.AppendChild(areaElement);

      StringBuilder xmlString = new StringBuilder();
      XmlWriter writer = XmlWriter.Create(xmlString);
      doc.WriteContentTo(writer);
      writer.Flush();

      // The stored form has the prefix "<engine name>,<version>: " followed by the XML.
      return Engine.Name + "," + EngineSettings.VersionNumber.ToString() + ": " + xmlString.ToString();
    }
    #endregion    

    #region IEquatable<IArea> Members

    public bool EqualsInBehavior(IArea other)
    {
      if (other == null)
      {
        return false;
      }

      // Both boxes must be null or both present; presence alone already decides inequality.
      if ((other.BoundingBox == null) != (BoundingBox == null))
      {
        return false;
      }
      if ((BoundingBox != null) && !BoundingBox.Equals(other.BoundingBox))
      {
        return false;
      }

      if ((CoordinateReferenceSystem == null) != (other.CoordinateReferenceSystem == null))
      {
        return false;
      }
      if ((CoordinateReferenceSystem != null) && !CoordinateReferenceSystem.EqualsInBehavior(other.CoordinateReferenceSystem))
      {
        return false;
      }

      return true;
    }

    #endregion

    #region IEngineSource Members

    public IEngine Engine
    {
      get { return m_Engine; }
    }

    #endregion

    #region IObject Members

    public override bool Equals(object obj)
    {
      return EqualsArea(obj as IArea);
    }

    public override int GetHashCode()
    {
      // Areas that are Equals share their authority code, so they hash the same.
      return AuthorityCode.GetHashCode();
    }

    public override string ToString()
    {
      return m_Name;
    }

    #endregion

    #region IEqualityComparable<IArea> Members

    public bool EqualsArea(IArea other)
    {
      // Only another AreaImpl can be equal, even if a different IArea would match in behaviour.
      AreaImpl otherImpl = other as AreaImpl;
      if (otherImpl == null)
      {
        return false;
      }
      if (otherImpl == this)
      {
        return true;
      }

      // Full equality also requires the same authority code on top of matching behaviour.
      if (!AuthorityCode.Equals(otherImpl.AuthorityCode))
      {
        return false;
      }

      if (!EqualsInBehavior(other))
      {
        return false;
      }

      return true;
    }

    #endregion
  }
}
