/*
 * Describes the body of a simulate request: variables, sensitivity pairs, boundary conditions and
 * four settings for parallelism, restart, output files and dynamic results. MetaData builds the
 * schema on first read, stores it in _metaData and returns that instance afterwards. The three
 * embedded fields take both CustomType and Target from the MetaData of VariableResource,
 * WebApiSensitivityPairsResource and WebApiBoundaryPairsResource, so building this schema builds
 * any of those not yet built. The four settings are declared with type NONE and point back at this
 * class by name.
 */
namespace Velroren.Production.Engineering.WebApi.Metadata.Resources.Expects
{
    using System;
    using System.Linq;

    using Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata;

    /// <summary>
    /// This object represents the metadata for the resource expected by Stingray when issing the simulation command
    /// </summary>
    public class SimulateRequestResource : ResourceBase
    {
        /// <summary>
        /// Variables used for simulation
        /// </summary>
        public const string Variables = "Variables";

        /// <summary>
        /// Sensitivity to use when simulating, if applicable
        /// </summary>
        public const string SensitivityPairs = "SensitivityPairs";

        /// <summary>
        /// Boundary conditions values to update before simulating, if applicable
        /// </summary>
        public const string BoundaryConditions = "BoundaryConditions";

        /// <summary>
        /// Degree of parallelism hint
        /// </summary>
        public const string Parallelism = "Parallelism";

        /// <summary>
        /// Restart flag
        /// </summary>
        public const string Restart = "Restart";

        /// <summary>
        /// Generate output Files
        /// </summary>
        public const string GenerateOutputFile = "GenerateOutputFile";

        /// <summary>
        /// Generate dynamic Results
        /// </summary>
        public const string GenerateDynamicResults = "GenerateDynamicResults";

        /// <summary>
        /// Schema name passed to the metadata constructor; every property below uses it as
        /// ParentName.
        /// </summary>
        private const string ClassName = "SimulateRequest";

        /// <summary>
        /// The meta data.
        /// </summary>
        protected static DomainObjectMetadata _metaData;

        /// <summary>
        /// Gets the metadata
        /// </summary>
        public static DomainObjectMetadata MetaData
        {
            get
            {
                // Already built: return the cached schema so the seven properties are not added
                // twice.
                if (_metaData != null)
                {
                    return _metaData;
                }

                // Created with no operations and no Description.
                _metaData = new DomainObjectMetadata(ClassName, typeof(SimulateRequestResource).FullName, Enumerable.Empty<SupportedOperationMetadata>());
                // Target is VariableResource.MetaData.Name, the schema's own name, whereas
                // SearchRequestResource uses a C# class name for Target.
                _metaData.AddProperty(
                                  new DomainObjectMetadataProperty
                                                      {
                                                          Name = Variables,
                                                          ParentName = ClassName,
                                                          Type = DomainObjectPropertyType.EMBEDDED_OBJECT,
                                                          CustomType = VariableResource.MetaData.ClassMetaName,
                                                          Target = VariableResource.MetaData.Name,
                                                          Description = "Variables."
                                                      });

                // Same embedding, with both values taken from
                // WebApiSensitivityPairsResource.MetaData.
                _metaData.AddProperty(
                                  new DomainObjectMetadataProperty
                                                      {
                                                          Name = SensitivityPairs,
                                                          ParentName = ClassName,
                                                          Type = DomainObjectPropertyType.EMBEDDED_OBJECT,
                                                          CustomType = WebApiSensitivityPairsResource.MetaData.ClassMetaName,
                                                          Target = WebApiSensitivityPairsResource.MetaData.Name,
                                                          Description = "Sensitivity Pairs"
                                                      });

                // Same embedding from WebApiBoundaryPairsResource; listing ParentName after Target
                // in the initializer does not change the result.
                _metaData.AddProperty(
                                  new DomainObjectMetadataProperty
                                      {
                                          Name = BoundaryConditions,
                                          Type = DomainObjectPropertyType.EMBEDDED_OBJECT,
                                          CustomType = WebApiBoundaryPairsResource.MetaData.ClassMetaName,
                                          Target = WebApiBoundaryPairsResource.MetaData.Name,
                                          ParentName = ClassName,
                                          Description = "BoundaryConditions input values"
                                      });


                // Type NONE gives no value type in the schema, and Target is
                // typeof(SimulateRequestResource).Name, that is SimulateRequestResource. The
                // description calls the value a hint, and no range is declared here.
                _metaData.AddProperty(
                    new DomainObjectMetadataProperty
                    {
                        Name = Parallelism,
                        ParentName = ClassName,
                        Type = DomainObjectPropertyType.NONE,
                        Target = typeof(SimulateRequestResource).Name,
                        Description = "Hint on how many cores to use for simulaton."
                    });

                // Same declaration as Parallelism; the description limits restart to network
                // simulation, which this schema does not enforce.
                _metaData.AddProperty(
                    new DomainObjectMetadataProperty
                    {
                        Name = Restart,
                        ParentName = ClassName,
                        Type = DomainObjectPropertyType.NONE,
                        Target = typeof(SimulateRequestResource).Name,
                        Description = "Whether or not to use a restart file(Network simulation only)"
                    });

                // Same declaration, for the flag on engine output files.
                _metaData.AddProperty(
                    new DomainObjectMetadataProperty
                    {
                        Name = GenerateOutputFile,
                        ParentName = ClassName,
                        Type = DomainObjectPropertyType.NONE,
                        Target = typeof(SimulateRequestResource).Name,
                        Description = "Whether or not to generate engine output files"
                    });

                // Same declaration, for the flag on dynamic results.
                _metaData.AddProperty(
                    new DomainObjectMetadataProperty
                    {
                        Name = GenerateDynamicResults,
                        ParentName = ClassName,
                        Type = DomainObjectPropertyType.NONE,
                        Target = typeof(SimulateRequestResource).Name,
                        Description = "Whether or not to generate dynamic results"
                    });
                // Later reads return this instance without rebuilding.
                return _metaData;
            }
        }
    }
}
