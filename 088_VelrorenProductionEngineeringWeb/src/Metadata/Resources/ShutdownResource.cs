/*
 * Describes the service's shutdown operation: a single POST on the Shutdown URI whose input is the
 * empty request class. The class declares no constructor, fields or properties other than the
 * static MetaData, which is built on first read and cached in _metaData.
 */
#region
using Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata;
using Velroren.Production.Engineering.WebApi.Metadata.Resources.Expects;

#endregion

namespace Velroren.Production.Engineering.WebApi.Metadata.Resources
{
    /// <summary>
    /// Shutdown uri for Web Api 
    /// </summary>
    public class ShutdownResource : ResourceBase
    {
        private static DomainObjectMetadata _metaData;

        private const string ClassName = "Shutdown";

        #region Public Properties

        /// <summary>
        /// Meta data for the <see cref="ShutdownResource"/> .
        /// </summary>
        public static DomainObjectMetadata MetaData
        {
            get
            {
                if (_metaData != null)
                {
                    return _metaData;
                }

                var operations = new[] { 
                    new SupportedOperationMetadata(
                        ClassName,
                        "Shuts down the service",
                        SupportedOperationMetadata.OperationType.POST,
                        DomainObjectMetadata.BuildClassName(ClassName),
                        GetUri(ClassName)) { InputType =  EmptyRequestResource.MetaData.ClassMetaName }
                };

                // No AddProperty calls follow, so the description holds the one operation and no
                // properties.
                _metaData = new DomainObjectMetadata(
                    ClassName, 
                    typeof(ShutdownResource).FullName, 
                    operations) { Description = "Shutdown description"};

          
                return _metaData;
            }
        }
        #endregion
    }
}
