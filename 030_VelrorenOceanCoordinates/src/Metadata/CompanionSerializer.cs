using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Velroren.Ocean.Core;
using System.IO;
using System.Xml;
using System.Globalization;
using Velroren.Ocean.Geometry;

namespace Velroren.Ocean.Coordinates.Metadata
{
/// <summary>
/// Ocean handbook coding standard conformant representation of an complete experiment data point.
/// For the purpose of coordinates or geomatic applications.
/// Fields:
/// <para>X value, where applicable this is longitude, easting or Projected X and is data type double.
/// Y value, where applicable this is latitude, northing or Projected Y and is data type double.
/// Z value, is normally the height/depth or elevation expressed in same units as X and Y.
/// For projected grids without height or depth a default value of zero is used.
/// CoordinateReference system is the coordinate reference system of the XYZ and inherits from
/// p.ICoordinateReferenceSystem.
/// It is also valid for the property to be null if unknown, unset or an off the planet XYZ.
/// </para>
/// </summary>
/// <remarks>
/// <para>
/// The intended purpose of this class is for Ocean co-ordinates system crs or crs
/// to communicate simmilar information to people. This is in the form of XML
/// with WKT for the co-ordinate reference system info and likewize other xml for points.
/// </para>
/// Because of it's use-case it should follow the handbook in ADGUIDE0044 for coding style
/// and the naming conventions of p.OWConstants.p_ExperimentDataPoint or newer/Latest.
/// Properties in this class should match the naming conventions of p.OWConstants.p_ExperimentDataPoint.
/// To the extent these are available at the Ocean repository version of p.CoordinateReferenceSystem.GetProperties.
/// Additional extensions should follow the Ocean Exchange conventions (OEC) defined in the
/// p.OWConstants.p_ExperimentDataPoint object definition.
/// Normally the methods to interact with this class are p.CompanionSerializer.Serialize and
/// p.CompanionSerializer.Deserialize.
/// </remarks>
    public sealed class CompanionPoint
    {
        /// <summary>
        /// Default constructor for this class. Creates an instance.
        /// </summary>
        public CompanionPoint(string crsId, Point3 point)
        {
            // Both values are stored as given. A null identifier or a null point is accepted here
            // and is only noticed later, when the point is written or validated.
            CoordinateReferenceSystemId = crsId;
            Point = point;
        }
        /// <summary>
        /// Identifier for CRS
        /// </summary>
        public string CoordinateReferenceSystemId { get; private set; }
        /// <summary>
        /// Point
        /// </summary>
        public Point3 Point { get; private set; }
    }

    /// <summary>
    /// Holds one point expressed in several coordinate reference systems. The first point is the
    /// source, and each later point is the expected result of converting that source into its own
    /// system. The order of the points carries that meaning, so it must be kept.
    /// </summary>
    public sealed class CompanionExampleConversion
    {
        List<CompanionPoint> m_Points = new List<CompanionPoint>();
        public void Add(CompanionPoint point)
        {
            m_Points.Add(point);
        }
        public void Remove(CompanionPoint point)
        {
            // Removing a point that is not in the list fails loudly, unlike removing a conversion
            // from CompanionInfo, which ignores a missing entry.
            if (!m_Points.Remove(point))
            {
                throw new ArgumentException("No such point.");
            }
        }

        /// <summary>
        /// Enumerable points.
        /// </summary>
        public IEnumerable<CompanionPoint> CompanionPoints { get { return m_Points; } }
        /// <summary>
        /// Number of points
        /// </summary>
        public int CompanionPointCount { get { return m_Points.Count; } }
    }
    /// <summary>
    /// <para>
    /// The companion interface helps in communicating the crs in a consistent format
    /// This functionality is NOT standards based at the time of it's authoring.
    /// </para>
    /// </summary>
    /// <remarks>
    /// <para>Contract must be that the xml format should not need to change, if there is a need to 
    /// add more elements to that then let it be done on this class, while keeping old methods.
    /// Thus while glance at this class might look code bloaty, think twice before killing anything.
    /// </para>
    /// </remarks>
    public sealed class CompanionInfo
    {
        /// <summary>
        /// Conversions are kept and written out in the order they were added.
        /// </summary>
        List<CompanionExampleConversion> m_ExampleConversions = new List<CompanionExampleConversion>();

        public void Add(CompanionExampleConversion example)
        {
            m_ExampleConversions.Add(example);
        }
        public void Remove(CompanionExampleConversion example)
        {
            // A missing entry is ignored here, because List.Remove returns false rather than
            // throwing.
            m_ExampleConversions.Remove(example);
        }


        /// <summary>
        /// Properties for the XML
        /// </summary>
        public ICoordinateReferenceSystem CoordinateReferenceSystem { get; set; }
        /// <summary>
        /// Prop
        /// </summary>
        public string History { get; set; }
        /// <summary>
        /// Prop
        /// </summary>
        public string Version { get; set; }

        /// <summary>
        /// This returns the live list as an enumerable, so it reflects any later Add or Remove.
        /// </summary>
        public IEnumerable<CompanionExampleConversion> CompanionExampleConversions
        {
            get { return m_ExampleConversions; }
        }
}
    
    /// <summary>
    /// Serializer class for the CompanionInfo object. This class is the defining qualifier of
    /// the content and format of an Ocean co-ordinate system service spatial companion record.
    /// </summary>
    public sealed class CompanionSerializer
    {
        /// <summary>
        /// Invariant culture keeps the decimal point a '.' on every machine. The single space
        /// between values is the separator that FromString splits on, so the two methods must
        /// change together. Example: (1.5, 2, 0) is written as "1.5 2 0".
        /// </summary>
        static string ToString(Point3 point)
        {
            CultureInfo culture = CultureInfo.InvariantCulture;
            char WhiteSpace = ' ';
            return point.X.ToString(culture) + WhiteSpace +
                point.Y.ToString(culture) + WhiteSpace + point.Z.ToString(culture);
        }
        /// <summary>
        /// This is the two-value form used for projected output. FromString reads it back with Z
        /// set to 0.
        /// </summary>
        static string ToString(Point2 point)
        {
            CultureInfo culture = CultureInfo.InvariantCulture;
            char WhiteSpace = ' ';
            return point.X.ToString(culture) + WhiteSpace + point.Y.ToString(culture);
        }
        /// <summary>
        /// Accepts "x y" or "x y z", separated by single spaces. A missing Z becomes 0, and fields
        /// beyond the third are ignored. Text that is null or empty, has a single field, or has any
        /// field that fails to parse gives Point3.Null rather than throwing. Two spaces in a row
        /// produce an empty field, which fails to parse and so also gives Point3.Null.
        /// </summary>
        static Point3 FromString(string str)
        {
            double x = 0, y = 0, z = 0; char WhiteSpace = ' ';
            if (!String.IsNullOrEmpty(str))
            {
                string[] fields = str.Split(new char[] { WhiteSpace });
                CultureInfo culture = CultureInfo.InvariantCulture;
                bool bContinue = false;
                if (fields.Length > 1)
                {
                    // NumberStyles.Number allows a sign, decimals and group separators, and exponent
                    // notation is added so that a value the writer printed as "1E-05" is accepted.
                    bContinue = double.TryParse(fields[0], NumberStyles.Number | NumberStyles.AllowExponent, culture, out x);
                    bContinue &= double.TryParse(fields[1], NumberStyles.Number | NumberStyles.AllowExponent, culture,out y);
                    if (fields.Length > 2)
                    {
                        bContinue &= double.TryParse(fields[2], NumberStyles.Number | NumberStyles.AllowExponent, culture, out z);
                    }
                }
                if (bContinue)
                {
                    return new Point3(x, y, z);
                }
            }
            return Point3.Null;
        }
        /// <summary>
        /// Serializes a CompanionInfo<see cref="CompanionInfo"/> structure using WKT
        /// (Well Known text from OpenGIS).
        /// This means that the output is a human readible WKT and that file will
        /// be large - this is done on purpose so human beings can edit this
        /// thing.
        /// </summary>
        /// <param name="to"></param>
        /// <param name="companion"></param>
        public static void Serialize(StreamWriter to, CompanionInfo companion)
        {
            // The informational comments are added to the document before the root element, so
            // they appear at the top of the file ahead of SpatialCompanion.
            XmlDocument doc = new XmlDocument();
            XmlComment fileIsCompanion = doc.CreateComment("INFO: This file accompanies a data file and contains the spatial context.");
            XmlComment fileIsMadeThisWay = doc.CreateComment("INFO: It was made by serializing an Ocean spatial companion information record.");
            XmlComment infoComment = doc.CreateComment("INFO: The coordinate reference system (CRS) is verbosely defined as ESRI well-known-text (WKT).");
            XmlComment warningComment = doc.CreateComment("WARNING: Changing the content of the WKTs migth lead to data corruption in your application, proceed with care.");
            doc.AppendChild(fileIsCompanion);
            doc.AppendChild(fileIsMadeThisWay);
            doc.AppendChild(infoComment);
            doc.AppendChild(warningComment);

            XmlElement rootElement = doc.CreateElement("SpatialCompanion");
            XmlAttribute version = doc.CreateAttribute("version");
            // The reader takes this attribute from the first node that carries one and stores it
            // in CompanionInfo.Version.
            version.Value = "1.0";
            rootElement.Attributes.Append(version);

            doc.AppendChild(rootElement);

            // The service is required whether or not a CRS is set, because it writes the CRS
            // element.
            ICoordinateService coordService = CoreSystem.GetService<ICoordinateService>();
            if( coordService == null){
                throw new ApplicationException("The coordinate service is not up.");
            }
            XmlElement crsElement = null;
            // The coordinate service builds the CRS element inside this same document. An element
            // created by a different XmlDocument could not be appended to the root.
            ReturnStatus st = coordService.GetXmlRepresentation( companion.CoordinateReferenceSystem, doc, out crsElement);
            if( st.IsOk() == false)
            {
                throw new ApplicationException("Failed to create CRS persistence string." + st.FullMessage);
            }
            // The element name produced here must contain "CoordinateReferenceSystem", because
            // that is how Deserialize recognises it.
            rootElement.AppendChild(crsElement);

            // Only a Geographic3D system keeps Z in the written locations. Every other type, and a
            // null CRS, writes X and Y only. ValidateExampleConversions applies the same rule when
            // it measures errors.
            bool projectedOutput = true;
            if (companion.CoordinateReferenceSystem != null 
                && companion.CoordinateReferenceSystem.CoordinateReferenceSystemType.Contains(CoordinateReferenceSystemTypes.Geographic3D))
            {
                projectedOutput = false;
            }
            if (companion.CompanionExampleConversions.Count() > 0)
            {
                XmlElement examples = doc.CreateElement("ExamplePointConversions");
                foreach(CompanionExampleConversion exConv in companion.CompanionExampleConversions)
                {
                    List<CompanionPoint> conv = new List<CompanionPoint>(exConv.CompanionPoints);
                    // A conversion with no points is left out, so reading the file back never
                    // produces an empty ExampleConversion.
                    if (conv.Count > 0)
                    {
                        XmlElement example = doc.CreateElement("ExampleConversion");

                        for (int i = 0; i < conv.Count(); i++)
                        {
                            XmlElement pt = doc.CreateElement("Point");
                            XmlAttribute loc = doc.CreateAttribute("location");
                            if (!projectedOutput)
                            {
                                loc.Value = CompanionSerializer.ToString(conv[i].Point);
                            }
                            else
                            {
                                loc.Value = CompanionSerializer.ToString(new Point2(conv[i].Point.X, conv[i].Point.Y));
                            }
                            pt.Attributes.Append(loc);
                            XmlAttribute crs = doc.CreateAttribute("coordinateReferenceSystemId");
                            // Each point keeps its own CRS identifier, because points in one
                            // conversion belong to different systems.
                            crs.Value = conv[i].CoordinateReferenceSystemId;
                            pt.Attributes.Append(crs);
                            example.AppendChild(pt);
                        }
                        examples.AppendChild(example);
                    }
                    rootElement.AppendChild(examples);
                }
            }

            XmlElement info = doc.CreateElement("Info");

            XmlAttribute history = doc.CreateAttribute("history");
            // A null History leaves the attribute value empty. On reading it back, History becomes
            // an empty string rather than null.
            history.Value = companion.History;
            info.Attributes.Append(history);
            rootElement.AppendChild(info);

            // The writer is only flushed, not disposed. The caller owns the StreamWriter and
            // closes it, which is how Write uses it inside a using block.
            XmlWriter writer = XmlWriter.Create( to);
            doc.WriteContentTo(writer);
            writer.Flush();
        }
        /// <summary>
        /// Basically the same as deserialize using WKT, except that we are expecting XML
        /// format instead.
        /// </summary>
        /// <param name="from"></param>
        /// <returns></returns>
        public static CompanionInfo Deserialize(StreamReader from)
        {
            // Every failure inside the parse is wrapped in a FormatException, so callers only need
            // to handle one exception type.
            CompanionInfo companion = new CompanionInfo();
            try
            {
                XmlDocument doc = new XmlDocument();
                XmlReader reader = XmlReader.Create(from);
                companion.Version = String.Empty;
                XmlNode root;
                // Reads top-level nodes one at a time, skipping the leading comments, until it
                // reaches SpatialCompanion. If no root is found, an empty CompanionInfo is
                // returned and no error is raised.
                do
                {
                    // At end of input ReadNode returns null, and the Attributes check on the next
                    // line then throws. That exception is wrapped in the FormatException below.
                    root = doc.ReadNode(reader);
                    if (root.Attributes != null
                        && root.Attributes["version"] != null)
                    {
                        companion.Version = root.Attributes["version"].Value;
                    }
                }
                while (root != null
                        && root.Name != "SpatialCompanion");
                if (root != null)
                {
                    foreach (XmlNode node in root.ChildNodes)
                    {
                        XmlElement element = node as XmlElement;
                        if (element != null)
                        {
                            // The name is matched with Contains rather than equality, so any
                            // element name the coordinate service produces for a CRS is accepted.
                            if (element.Name.Contains("CoordinateReferenceSystem"))
                            {
                                ICoordinateService coordService = CoreSystem.GetService<ICoordinateService>();
                                if (coordService == null)
                                {
                                    throw new ApplicationException("The coordinate service is not up.");
                                }
                                ICoordinateReferenceSystem crs; crs = null;
                                coordService.GetCoordinateReferenceSystem(element, out crs);
                                // A CRS that cannot be resolved leaves the property null instead
                                // of failing the whole read.
                                if (crs != null)
                                {
                                    companion.CoordinateReferenceSystem = crs;
                                }
                            }
                            else if (element.Name == "Info")
                            {
                                if (element.Attributes["history"] != null)
                                {
                                    companion.History = element.Attributes["history"].Value;
                                }
                            }
                            else if (element.Name == "ExamplePointConversions")
                            {
                                foreach (XmlNode childNode in element.ChildNodes)
                                {
                                    if (childNode.Name == "ExampleConversion")
                                    {
                                        CompanionExampleConversion exConv = new CompanionExampleConversion();
                                        foreach (XmlNode exPtsChild in childNode.ChildNodes)
                                        {
                                            XmlElement ptEl = exPtsChild as XmlElement;
                                            if (ptEl != null && ptEl.Name == "Point")
                                            {
                                                // A missing location or coordinateReferenceSystemId
                                                // attribute throws here. An unparsable location
                                                // instead gives Point3.Null silently.
                                                Point3 pt = CompanionSerializer.FromString(ptEl.Attributes["location"].Value);
                                                var crsIDSt = ptEl.Attributes["coordinateReferenceSystemId"].Value;
                                                exConv.Add(new CompanionPoint(crsIDSt, pt));
                                            }
                                        }
                                        // Even an ExampleConversion with no Point elements is
                                        // added, as an empty conversion.
                                        companion.Add(exConv);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                throw new FormatException("Error parsing companion file.", e);
            }
            return companion;
        }
    }
    /// <summary>
    /// Utilities for companion file methods.
    /// </summary>
    public static class CompanionSpatialUtilities
    {
        /// <summary>
        /// GetCompanionFileInfo
        /// </summary>
        /// <param name="dataFile"></param>
        /// <returns></returns>
        private static FileInfo GetCompanionFileInfo(FileInfo dataFile)
        {
            // The companion file is named after the full data file name plus the extension.
            // Example: "well.las" gets "well.las.crsmeta.xml".
            return new FileInfo(dataFile.FullName + '.' + CompanionFilenameExtension);
        }

        /// <summary>
        /// Resolves an identifier stored in the file against the companion's CRS. It first checks
        /// the CRS itself, then its reference system, and finally "GCS_WGS_1984", which is looked
        /// up through the service. Any other name returns null.
        /// </summary>
        private static ICoordinateReferenceSystem GetCRS(ICoordinateReferenceSystem crs, string name)
        {
            if (crs != null)
            {
                if (crs.Name == name)
                {
                    return crs;
                }
                else if (crs.ReferenceCoordSys != null && crs.ReferenceCoordSys.Name == name)
                {
                    return crs.ReferenceCoordSys;
                }
                else if (name == "GCS_WGS_1984")
                {
                    ICoordinateReferenceSystem wgs84;
                    // This assumes the coordinate service is available, and does not check it for
                    // null.
                    CoreSystem.GetService<ICoordinateService>().GetCoordinateReferenceSystem(name, out wgs84);
                    if (wgs84 != null)
                    {
                        return wgs84;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Read
        /// </summary>
        /// <param name="dataFile"></param>
        /// <param name="companionInfo"></param>
        /// <returns></returns>
        public static ReturnStatus Read( FileInfo dataFile, out CompanionInfo companionInfo)
        {
            var companionFile = GetCompanionFileInfo(dataFile);
            // A missing file is reported as ErrorFileDoesNotExist, so callers can tell it apart
            // from a file that exists but cannot be read.
            if( !companionFile.Exists)
            {
                // The out value is never null, even on failure.
                companionInfo = new CompanionInfo();
                return new ReturnStatus( ReturnStatusCode.ErrorFileDoesNotExist, 
                            $"No such file: {companionFile.FullName}");
            }
            try
            {
                using (var read = File.OpenText(companionFile.FullName))
                {
                    companionInfo = CompanionSerializer.Deserialize(read);
                }
                return new ReturnStatus(ReturnStatusCode.Ok, $"Read companion from {companionFile.FullName}");
            }
            catch (Exception ex)
            {
                companionInfo = new CompanionInfo();
                return new ReturnStatus(ReturnStatusCode.Error,
                                        $"Failed reading companion file: {companionFile.FullName} problem: {ex.Message}");
            }
        }
        /// <summary>
        /// Write
        /// </summary>
        /// <param name="dataFile"></param>
        /// <param name="companionInfo"></param>
        /// <returns></returns>
        public static ReturnStatus Write( FileInfo dataFile, CompanionInfo companionInfo)
        {
            FileInfo companionFile = GetCompanionFileInfo(dataFile);
            try
            {
                // CreateText overwrites any existing companion file. If serialization fails
                // partway, a truncated file may be left behind.
                using (var write = File.CreateText(companionFile.FullName))
                {
                    CompanionSerializer.Serialize(write, companionInfo);
                }
                return new ReturnStatus(ReturnStatusCode.Ok, 
                          $"Wrote companion file @ {companionFile.FullName}");
            }
            catch(Exception ex)
            {
                return new ReturnStatus(ReturnStatusCode.Error,
                          $"Failed writing companion file: {companionFile.FullName} since: {ex.Message}");
            }
        }
        /// <summary>
        /// HasCompanion
        /// </summary>
        /// <param name="dataFile"></param>
        /// <returns></returns>
        public static bool HasCompanion(FileInfo dataFile)
        {
            CompanionInfo ci;
            // A file that exists but cannot be parsed counts as having no companion.
            return Read(dataFile, out ci).IsOk();
        }
        /// <summary>
        /// Custom extension for the companion to indicate Ocean coordinate
        /// crs metadata file. 
        /// </summary>
        public static string CompanionFilenameExtension
        {
            // The extension has no leading dot. GetCompanionFileInfo adds the dot itself.
            get { return "crsmeta.xml"; }
        }
        /// <summary>
        /// CreateCompanionInfo
        /// </summary>
        /// <param name="crs"></param>
        /// <param name="points"></param>
        /// <returns></returns>
        public static CompanionInfo CreateCompanionInfo(ICoordinateReferenceSystem crs, IEnumerable<Point3> points)
        {
            var ci = new CompanionInfo();
            ci.CoordinateReferenceSystem = crs;
            if (crs != null && points != null)
            {
                ICoordinateService coordinateService = CoreSystem.GetService<ICoordinateService>();
                if (coordinateService == null)
                {
                    throw new InvalidOperationException("The Coordinate service is missing.");
                }

                foreach (var pt in points)
                {
                    var exConvIn = new CompanionExampleConversion();
                    CompanionPoint cp1 = new CompanionPoint(crs.Name, pt);
                    exConvIn.Add(cp1);
                    // Only projected systems get the conversion to their reference system. Other
                    // types go straight to the WGS 84 step.
                    if (crs.CoordinateReferenceSystemType.Contains(CoordinateReferenceSystemTypes.Projected))
                    {
                        ICoordinateOperation op;
                        ReturnStatus st = coordinateService.CreateOperationToReference(
                                crs,
                                PrePostUnitConversions.None, out op);
                        if (st.IsError())
                        {
                            throw new InvalidOperationException(st.FullMessage);
                        }
                        Point3 pt2 = pt;
                        // The result of this conversion is not checked. The converted point is
                        // added whatever the status is.
                        st = op.Convert(ref pt2);
                        CompanionPoint cp2 = new CompanionPoint( crs.ReferenceCoordSys.Name, pt2);
                        exConvIn.Add(cp2);
                    }
                    {
                        var refShort = new AuthorityCode( WellKnownAuthorities.EPSG, "4326");
                        // A CRS without a reference system is compared by its own authority code.
                        var wgs84 = (crs.ReferenceCoordSys ?? crs).AuthorityCode;
                        if( !wgs84.Equals(refShort))
                        {
                            ICoordinateReferenceSystem gcsWgs84;
                            ReturnStatus st 
                                = coordinateService.GetCoordinateReferenceSystem(refShort.ToString(), out gcsWgs84);
                            // If WGS 84 cannot be resolved, or the operation or conversion fails,
                            // the WGS 84 point is simply left out and no error is raised.
                            if (!st.IsError())
                            {
                                ICoordinateOperation opWgs;
                                if (!coordinateService.CreateOperation(crs, gcsWgs84,
                                       PrePostUnitConversions.None, out opWgs).IsError())
                                {
                                    Point3 pt3 = pt;
                                    if (!opWgs.Convert(ref pt3).IsError())
                                    {
                                        var cp3 = new CompanionPoint(gcsWgs84.Name, pt3);
                                        exConvIn.Add(cp3);
                                    }
                                }
                            }
                        }
                    }
                    ci.Add(exConvIn);
                }
            }
            return ci;
        }
        /// <summary>
        /// Companion output is
        /// </summary>
        /// <param name="companionInfo"></param>
        /// <returns></returns>
        public static ReturnStatus ValidateExampleConversions(CompanionInfo companionInfo)
        {
            int numOk = 0;
            int numFail = 0;
            string failReason = string.Empty;
            if (companionInfo != null && companionInfo.CoordinateReferenceSystem != null)
            {
                bool projectedOutput = true;
                if (companionInfo.CoordinateReferenceSystem.CoordinateReferenceSystemType.Contains(CoordinateReferenceSystemTypes.Geographic3D))
                {
                    projectedOutput = false;
                }
                foreach (CompanionExampleConversion pConv in companionInfo.CompanionExampleConversions)
                {
                    List<CompanionPoint> conv = new List<CompanionPoint>(pConv.CompanionPoints);
                    if (conv.Count > 1)
                    {
                        ICoordinateService cs = CoreSystem.GetService<ICoordinateService>();
                        if (cs == null)
                        {
                            return new ReturnStatus(ReturnStatusCode.Error, $"Missing service.");
                        }
                        // Each identifier must resolve through GetCRS. An unknown source
                        // identifier counts as one failure for the whole conversion, whatever the
                        // number of targets.
                        ICoordinateReferenceSystem srcCrs = GetCRS( companionInfo.CoordinateReferenceSystem, conv[0].CoordinateReferenceSystemId);
                        if (srcCrs == null)
                        {
                            ++numFail;
                            failReason += $" cannot find CRS {conv[0].CoordinateReferenceSystemId}";
                        }
                        else
                        {
                            for (int i = 1; i < conv.Count; i++)
                            {
                                ICoordinateReferenceSystem dstCrs = GetCRS( companionInfo.CoordinateReferenceSystem, conv[i].CoordinateReferenceSystemId);
                                if (dstCrs == null)
                                {
                                    ++numFail;
                                    failReason += $" cannot find CRS {conv[i].CoordinateReferenceSystemId}";
                                }
                                else
                                {
                                    ICoordinateOperation op;
                                    ReturnStatus st = cs.CreateOperation(srcCrs, dstCrs,
                                                     PrePostUnitConversions.None, out op);
                                    if( !st.IsOk())
                                    {
                                        ++numFail;
                                        failReason += $"{st.FullMessage}\n";
                                    }
                                    else
                                    {
                                        double err = 0;
                                        Point3 pt = conv[0].Point;
                                        st = op.Convert(ref pt);
                                        if (!st.IsOk()) // failed conversion
                                        {
                                            ++numFail;
                                            failReason += $"{st.FullMessage}\n";
                                        }
                                        else
                                        {
                                            // The error is relative to the expected point's
                                            // distance from the origin, with a floor of 1 so that
                                            // points near the origin use an absolute error.
                                            // Example: an expected point at (300000, 4000000) is
                                            // about 4011234 from the origin, so a 0.04 offset
                                            // gives about 1e-08.
                                            var sc = conv[i].Point.Distance(new Point3(0, 0, 0));
                                            if( sc < 1)
                                            {
                                                sc = 1;
                                            }
                                            Vector3 d = pt - conv[i].Point;
                                            // For non-Geographic3D systems Z is ignored, matching
                                            // the two-value locations that Serialize writes, which
                                            // read back with Z set to 0.
                                            if (projectedOutput)
                                            {
                                                err = new Vector2(d.X, d.Y).Norm / sc; // scale the errors based on distance from O.
                                            }
                                            else
                                            {
                                                err = d.Norm/sc;
                                            }
                                            // The tolerance 1e-08 is relative. Anything above it
                                            // counts as a failure and is listed with its index and
                                            // error.
                                            if (err > 1e-08)
                                            {
                                                ++numFail;
                                                failReason += $"i: {i} pt: {conv[i].Point} error: {err}\n";
                                            }
                                            else
                                            {
                                                ++numOk;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            if (numFail > 0)
            {
                return new ReturnStatus(ReturnStatusCode.Error,
                                        $"Number of examples validated {numOk} failed {numFail}{failReason}");
            }
            else
            {
                return new ReturnStatus(ReturnStatusCode.Ok, $"Number of examples validated {numOk}");
            }
        }
    }
}
