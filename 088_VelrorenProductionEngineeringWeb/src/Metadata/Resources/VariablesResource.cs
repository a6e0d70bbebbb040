/*
 * Wraps a sequence of VariableResource items as a Variables payload. Its lazily built, cached
 * metadata advertises a single GET operation and one enumerable property of VariableResource
 * elements.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata;
using Velroren.Production.Engineering.WebApi.Stingray.Units;

namespace Velroren.Production.Engineering.WebApi.Metadata.Resources
{
    public class VariablesResource : ResourceBase
    {
        #region Constants & static fields

        
        protected static DomainObjectMetadata _metaData;
        

        #endregion

        public VariablesResource(IEnumerable<VariableResource> variablesResource)
        {
            // Variables is a const declared further down the class. Const values do not depend on
            // declaration order, so this use is valid.
            Add(Variables, variablesResource);
        }

        
        #region Constants & static fields

        private const string Variables = "Variables";
        private const string ClassName = "Variables";
        private const string QueryString = null;
        

        #endregion

        #region Properties
        
        public static DomainObjectMetadata MetaData
        {
            get
            {
                // The first read builds and stores the metadata; later reads return the cached
                // instance.
                if (_metaData != null) return _metaData;

                var opMetadata = new[]
                {
                    new SupportedOperationMetadata(
                        parentName: ClassName,
                        description: "Gets variables catalog metadata",
                        method: SupportedOperationMetadata.OperationType.GET,
                        returnType: DomainObjectMetadata.BuildClassName(ClassName),
                        webServiceUri: GetUri(ClassName))
                };

                _metaData = new DomainObjectMetadata(
                    name: ClassName,
                    fullName: typeof(VariablesResource).FullName,
                    operations: opMetadata)
                {
                    Description = "Payload for returning variables resource metadata."
                };

                // The element metadata comes from VariableResource.MetaData, which this first read
                // builds if it has not been built already.
                _metaData.AddProperty(new DomainObjectMetadataProperty
                {
                    Name = Variables,
                    Type = DomainObjectPropertyType.Enumerable,
                    Description = "variables.",
                    CustomType = VariableResource.MetaData.ClassMetaName,
                    ParentName = ClassName,
                    Target = typeof(VariableResource).Name
                });

                return _metaData;


            }

        }
        #endregion
    }
}
