using System.Collections.Generic;
using System.Xml;
using Velroren.Ocean.Geometry;

namespace Velroren.Ocean.Coordinates
{
    /// <summary>
    /// The coordinate service: finds and creates coordinate reference systems, transforms and areas,
    /// and makes the operations that convert points between two systems. The service hands each
    /// request to its engines; an engine answers the same calls for the objects it owns.
    /// </summary>
    public interface ICoordinateService
    {
        IEnumerable<ICoordinateReferenceSystem> CoordinateReferenceSystems { get; }
        IEnumerable<ICartographicTransform> CartographicTransforms { get; }

        ReturnStatus GetCoordinateReferenceSystem(string magic, out ICoordinateReferenceSystem crs);
        ReturnStatus GetCoordinateReferenceSystem(XmlElement element, out ICoordinateReferenceSystem crs);
        ReturnStatus GetCartographicTransform(string magic, out ICartographicTransform transform);
        ReturnStatus GetTextualRepresentation(ICoordinateReferenceSystem crs, out string crsAsString);
        ReturnStatus GetTextualRepresentation(ICartographicTransform transform, out string transformAsString);
        ReturnStatus GetXmlRepresentation(ICoordinateReferenceSystem crs, XmlDocument document, out XmlElement element);

        ReturnStatus CreateOperation(ICoordinateReferenceSystem csFrom, ICoordinateReferenceSystem csTo, PrePostUnitConversions prePost, out ICoordinateOperation operation);
        ReturnStatus CreateOperation(ICoordinateReferenceSystem csFrom, ICoordinateReferenceSystem csTo, IList<ICartographicTransform> transforms, PrePostUnitConversions prePost, out ICoordinateOperation operation);
        ReturnStatus CreateOperation(IList<ICoordinateOperation> listOfOperations, out IConcatenatedCoordinateOperations concatenatedOperations);
        ReturnStatus CreateOperationFromReference(ICoordinateReferenceSystem cs, PrePostUnitConversions post, out ICoordinateOperation operation);
        ReturnStatus CreateOperationToReference(ICoordinateReferenceSystem cs, PrePostUnitConversions pre, out ICoordinateOperation operation);
        ReturnStatus CreateProjectionDistortionCorrector(ICoordinateReferenceSystem crs, out IProjectionDistortionCorrector corrector);

        ReturnStatus CreateArea(string name, string description, AuthorityCode authorityCode, SphericalBox2 boundingBox, ICoordinateReferenceSystem coordinateReferenceSystem, out IArea area);
        ReturnStatus GetArea(ICoordinateReferenceSystem crs, out IArea area);
        ReturnStatus GetArea(string magic, out IArea area);
        ReturnStatus GetArea(ICartographicTransform transform, out IArea area);
        ReturnStatus GetArea(object magic, out IArea area);

        ReturnStatus CreateAzimuthalEquidistantReferenceSystem(ICoordinateReferenceSystem referenceCrs, Point3 refPoint, ReferencePointUnit refPointUnit, out ICoordinateReferenceSystem azimuthalEquidistantCrs);
        ReturnStatus CreateLateBoundCoordinateReferenceSystem(string name, string description, AuthorityCode authorityCode, string coordSysWkt, out ILateBoundCoordinateReferenceSystem crs);
        ReturnStatus CreateLateBoundCoordinateReferenceSystem(string name, string description, AuthorityCode authorityCode, string coordSysWkt, out ILateBoundCoordinateReferenceSystem crs, CreationOptions options);
        ReturnStatus CreateLateBoundCoordinateReferenceSystem(string name, string description, AuthorityCode authorityCode, ILateBoundCoordinateReferenceSystem gcs, string coordSysWkt, out ILateBoundCoordinateReferenceSystem crs, CreationOptions options);
        ReturnStatus CreateCompoundCoordinateReferenceSystem(string name, string description, AuthorityCode authorityCode, ICoordinateReferenceSystem horizontalCRS, ICoordinateReferenceSystem verticalCRS, out ICompoundCoordinateReferenceSystem crs);
        ReturnStatus CreateCompoundCoordinateReferenceSystem(string name, string description, AuthorityCode authorityCode, ICoordinateReferenceSystem horizontalCRS, ICoordinateReferenceSystem verticalCRS, out ICompoundCoordinateReferenceSystem crs, CreationOptions options);
        ReturnStatus CreateEarlyBoundCoordinateReferenceSystem(string name, string description, AuthorityCode authorityCode, ILateBoundCoordinateReferenceSystem coordSys, ICartographicTransform transform, out IEarlyBoundCoordinateReferenceSystem crs);
        ReturnStatus CreateEarlyBoundCoordinateReferenceSystem(string name, string description, AuthorityCode authorityCode, ILateBoundCoordinateReferenceSystem coordSys, ICartographicTransform transform, out IEarlyBoundCoordinateReferenceSystem crs, CreationOptions options);
        ReturnStatus CreateSimpleTransform(string name, string description, AuthorityCode authorityCode, string transformDef, out ISimpleTransform transform);
        ReturnStatus CreateSimpleTransform(string name, string description, AuthorityCode authorityCode, string transformDef, out ISimpleTransform transform, CreationOptions options);
        ReturnStatus CreateSimpleTransform(string name, string description, AuthorityCode authorityCode, ILateBoundCoordinateReferenceSystem fromCRS, ILateBoundCoordinateReferenceSystem toCRS, string transformDef, out ISimpleTransform transform, CreationOptions options);
        ReturnStatus CreateCompoundTransform(string name, string description, AuthorityCode authorityCode, ConflationPolicy policy, IList<ICartographicTransform> transforms, out ICompoundTransform conflatedTransform);
        ReturnStatus CreateCompoundTransform(string name, string description, AuthorityCode authorityCode, ConflationPolicy policy, IList<ICartographicTransform> transforms, out ICompoundTransform conflatedTransform, CreationOptions options);
        ReturnStatus Remove(ICoordinateReferenceSystem coordSys);
        ReturnStatus Remove(ICartographicTransform transform);
    }
}
