/*
 * Describes the versioned OperationApplyResultsLink resource. Its single POST takes the
 * DualStringRequest body (Pairs, UnPairs, ResetAll) and returns the OperationApplyResults
 * resource's class name, built with the "_2019.2" version. The metadata is cached in a class-own
 * static field on first read.
 */
using Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata;
using Velroren.Production.Engineering.WebApi.Metadata.Resources.Expects;

namespace Velroren.Production.Engineering.WebApi.Metadata.Resources.Links
{
    public class OperationApplyResultsLinkResource : BaseLinkResource
    {
        private const string ClassName = "OperationApplyResultsLink";

        private const string Version = "_2019.2";

        protected new static DomainObjectMetadata _metaData;

        public static new DomainObjectMetadata MetaData {
            get {
                if (_metaData != null) {
                    return _metaData;
                }

                // This uses ResourceBase.BuildClassName with Version rather than the unversioned
                // DomainObjectMetadata overload. GetUri gets only ClassName, so no query template
                // is passed.
                SupportedOperationMetadata[] supportedOperations = {
                    new SupportedOperationMetadata(OperationApplyResultsLinkResource.ClassName, SupportedOperationMetadata.Post, SupportedOperationMetadata.OperationType.POST, ResourceBase.BuildClassName(Metadata.Resources.OperationApplyResultsResource.MetaData.Name, Version), ResourceBase.GetUri(ClassName)) { InputType = DualStringRequestResource.MetaData.ClassMetaName}
                };

                _metaData = new DomainObjectMetadata(ClassName, typeof(OperationApplyResultsLinkResource).FullName, supportedOperations) {
                    ReturnType = Hydra.HydraTypes.HydraLink,
                    Parent = MetaDataBase,
                };
                // The ApiId becomes "OperationApplyResultsLink_2019.2"; it is set after
                // construction, on the same first-read pass.
                _metaData.ApiId = $"{ClassName}{Version}";
                return _metaData;
            }
        }
    }
}
