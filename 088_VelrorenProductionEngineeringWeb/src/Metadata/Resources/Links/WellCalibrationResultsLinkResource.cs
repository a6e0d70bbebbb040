/*
 * Describes the versioned WellCalibrationResultsLink resource: one GET with no query template,
 * returning the WellCalibrationResults resource's class name from the WellCalibration namespace.
 * The object is built on the first read of MetaData and cached.
 */
using Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata;
using Velroren.Production.Engineering.WebApi.Metadata.Resources.WellCalibration;

namespace Velroren.Production.Engineering.WebApi.Metadata.Resources.Links
{
    public class WellCalibrationResultsLinkResource : BaseLinkResource
    {
        private const string ClassName = "WellCalibrationResultsLink";
        /// <summary>
        /// Unlike the other Version constants, this one is public, so other code can read the
        /// "_2017.1" suffix.
        /// </summary>
        public const string Version = "_2017.1";

        /// <summary>
        /// This private static field holds this class's own cache.
        /// </summary>
        private static DomainObjectMetadata _metaData;

        public static new DomainObjectMetadata MetaData {
            get {
                if (_metaData != null) {
                    return _metaData;
                }
                
                SupportedOperationMetadata[] supportedOperations = {
                    new SupportedOperationMetadata(WellCalibrationResultsLinkResource.ClassName, SupportedOperationMetadata.Get, SupportedOperationMetadata.OperationType.GET, DomainObjectMetadata.BuildClassName( WellCalibrationResultsResource.MetaData.Name), ResourceBase.GetUri(ClassName))
                };

                _metaData = new DomainObjectMetadata(ClassName, typeof(WellCalibrationResultsLinkResource).FullName, supportedOperations) {
                    ReturnType = Hydra.HydraTypes.HydraLink,
                    Parent = MetaDataBase,
                };
                // The ApiId becomes "WellCalibrationResultsLink_2017.1".
                _metaData.ApiId = $"{ClassName}{Version}";
                return _metaData;
            }
        }
    }
}
